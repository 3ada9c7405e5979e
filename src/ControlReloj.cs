/*
 * Runs a clock puzzle. The hour and minute buttons each turn their hand 30 degrees with a
 * 0.4-second tween and advance a 0–11 step counter. CheckSolution compares the counters once that
 * tween has had time to finish. Solving sets and saves the puzzle flag and reveals the door and
 * key through Alphas. CogerLlave then hands the key to the inventory once and saves again. Start
 * also calls Alphas, which restores the saved state and snaps the hands to the solved pose.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using I2.Loc;

public class ControlReloj : MonoBehaviour {
	GameController gc;
	InventoryController iv;
	TextController hintcontroller;
	Transition tr;
	public Transform horas;
	public Transform minutos;
	public tk2dSprite puerta;
	public tk2dSprite llave;
	public int e1;
	public int e2;
	/// <summary>
	/// Set while a hand tween runs and cleared in its OnComplete, so presses during the turn are
	/// ignored.
	/// </summary>
	public bool puedo;

	// Use this for initialization
	void Start () {
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController>();
		}
		iv = InventoryController._instance;
		if (hintcontroller == null) {
			hintcontroller = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController>();
		}
		if (tr == null) {
			tr = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> ();
		}
		Alphas ();
	}

	void ControlRelojPuzle(tk2dUIItem source){
		if(gc.PuzleReloj == false){
			if (puedo == false) {
				puedo = true;
				if (source.name == "BotonMinutos") {
					float angulo = minutos.rotation.eulerAngles.z - 30;
					minutos.DORotate (new Vector3 (0, 0, angulo), 0.4f, RotateMode.Fast).SetEase (Ease.Linear).OnComplete (() => {
						puedo = false;});

					e1 = (e1 + 1) % 12;

				} else if (source.name == "BotonHoras") {
					float angulo = horas.rotation.eulerAngles.z - 30;
					horas.DORotate (new Vector3 (0, 0, angulo), 0.4f, RotateMode.Fast).SetEase (Ease.Linear).OnComplete (() => {
						puedo = false;});

					e2 = (e2 + 1) % 12;

				}
				StartCoroutine (CheckSolution ());
			}
		}
	}

	void CogerLlave(){
		if(gc.PuzleReloj == true){
			if(gc.LlaveRara == false){
				iv.AddItems (llave.gameObject);
				llave.GetComponent <AudioSource> ().Play ();
				gc.LlaveRara = true;
				gc.SaveGameStatus ();
				Alphas ();
			}
		}
	}

	void Alphas(){
		if(gc.PuzleReloj == false){
			puerta.color = Color.clear;
			llave.color = Color.clear;
		}else{
			puerta.color = Color.white;
			horas.eulerAngles = new Vector3 (0, 0, -180);
			minutos.eulerAngles = new Vector3 (0, 0, -90);
			if(gc.LlaveRara == false){
				llave.color = Color.white;
			}else {
				llave.color = Color.clear;
			}
		}
	}

	IEnumerator CheckSolution(){
		yield return new WaitForSeconds (0.4f);
		// e1 counts minute steps and e2 hour steps; three and six steps of -30 degrees give the
		// -90 and -180 angles that Alphas uses for the solved pose.
		if (e1 == 3 && e2 == 6) {
			gc.PuzleReloj = true;
			gc.SaveGameStatus ();
			Alphas ();
			puerta.GetComponent <AudioSource> ().Play ();
		}
	}
}
