/*
 * Lets the player pick up a piece once. CogerPiezas adds this object to the inventory, plays its
 * sound, sets and saves the Piezacajon1 flag, and then Alphas hides the sprite by making it
 * transparent. Start also calls Alphas, so a piece taken earlier stays hidden.
 */
using UnityEngine;
using DG.Tweening;
using I2.Loc;

public class Controlpieza1 : MonoBehaviour {
	GameController gc;
	InventoryController iv;
	TextController hintcontroller;
	tk2dSprite pieza;

	// Use this for initialization
	void Start () {
		iv = InventoryController._instance;
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController>();
		}
		if (hintcontroller == null) {
			hintcontroller = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController>();
		}
		if (pieza == null) {
			pieza = GetComponent <tk2dSprite> ();
		}
		Alphas ();
	}

	void CogerPiezas(){
		if(gc.Piezacajon1 == false){
			iv.AddItems (gameObject);
			this.GetComponent <AudioSource> ().Play ();
			gc.Piezacajon1 = true;
			gc.SaveGameStatus ();
			Alphas ();
		}
	}
	void Alphas(){
		if(gc.Piezacajon1 == false){
			pieza.color = Color.white;
		}else {
			pieza.color = Color.clear;
		}
	}
}
