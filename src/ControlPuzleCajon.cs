/*
 * Runs a four-light colour puzzle. Each Luz method advances one light's counter through 0–3,
 * repaints that light's sprite and starts CheckPuzle. When the counters read 1, 2, 0, 3, the
 * solved flag on GameController is set and saved. After a one-second pause the scene fader is told
 * to fade out and load the next scene. The solved flag also locks every light, so presses after
 * solving do nothing.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using I2.Loc;

public class ControlPuzleCajon : MonoBehaviour {
	GameController gc;
	Transition tr;
	public tk2dSprite luz1;
	public tk2dSprite luz2;
	public tk2dSprite luz3;
	public tk2dSprite luz4;
	/// <summary>
	/// Light states, each kept in 0–3 by the modulo in its Luz method: 0 blue, 1 yellow, 2 red, 3
	/// green, as the ControlLuz methods paint them.
	/// </summary>
	public int l1 = 0;
	public int l2 = 0;
	public int l3 = 0;
	public int l4 = 0;

	void Start () {
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController>();
		}
		if (tr == null) {
			tr = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> ();
		}
	}

	void Luz1(){
		if (gc.PuzleCajon == false) {
			// Wraps after green: from 3, (3 + 1) % 4 gives 0, back to blue.
			l1 = (l1 + 1) % 4;
			ControlLuz1 ();
			StartCoroutine (CheckPuzle ());
		}
	}

	void Luz2(){
		if (gc.PuzleCajon == false) {
			l2 = (l2 + 1) % 4;
			ControlLuz2 ();
			StartCoroutine (CheckPuzle ());
		}
	}

	void Luz3(){
		if (gc.PuzleCajon == false) {
			l3 = (l3 + 1) % 4;
			ControlLuz3 ();
			StartCoroutine (CheckPuzle ());
		}
	}

	void Luz4(){
		if (gc.PuzleCajon == false) {
			l4 = (l4 + 1) % 4;
			ControlLuz4 ();
			StartCoroutine (CheckPuzle ());
		}
	}

	void ControlLuz1(){
		if (l1 == 0) {
			luz1.SetSprite ("luz_azul");
		} else if(l1 == 1) {
			luz1.SetSprite ("luz_amarilla");
		}else if(l1 ==2) {
			luz1.SetSprite ("luz_roja 1");
		}else if(l1 ==3) {
			luz1.SetSprite ("luz_verde");
		}
	}

	void ControlLuz2(){
		if (l2 == 0) {
			luz2.SetSprite ("luz_azul");
		} else if(l2 == 1) {
			luz2.SetSprite ("luz_amarilla");
		}else if(l2 ==2) {
			luz2.SetSprite ("luz_roja 1");
		}else if(l2 ==3) {
			luz2.SetSprite ("luz_verde");
		}
	}

	void ControlLuz3(){
		if (l3 == 0) {
			luz3.SetSprite ("luz_azul");
		} else if(l3 == 1) {
			luz3.SetSprite ("luz_amarilla");
		}else if(l3 ==2) {
			luz3.SetSprite ("luz_roja 1");
		}else if(l3 ==3) {
			luz3.SetSprite ("luz_verde");
		}
	}

	void ControlLuz4(){
		if (l4 == 0) {
			luz4.SetSprite ("luz_azul");
		} else if(l4 == 1) {
			luz4.SetSprite ("luz_amarilla");
		}else if(l4 ==2) {
			luz4.SetSprite ("luz_roja 1");
		}else if(l4 ==3) {
			luz4.SetSprite ("luz_verde");
		}
	}

	IEnumerator CheckPuzle(){
		if (l1 == 1 && l2 == 2 && l3 == 0 && l4 == 3) {
			gc.PuzleCajon = true;
			gc.SaveGameStatus ();
			yield return new WaitForSeconds (1f);
			// Setting fadedNow makes Transition's Update run EndScene, which fades to black and
			// then loads sceneToChange.
			tr.sceneToChange = "pasillo2";
			tr.fadedNow = true;
		}
	}
}
