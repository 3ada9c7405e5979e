/*
 * Shows a localized clue text. Until Desbloquear sets pistasAbiertas, the text shows the
 * pistaoculta term; after that it shows the term whose key is the number in pistas.
 */
using UnityEngine;
using I2.Loc;

public class PistasController : MonoBehaviour {
	GameController gc;
	public tk2dTextMesh textos;
	public bool pistasAbiertas;
	public int pistas;

	void Start () {
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController>();
		}
		MostrarPista ();
	}

	void MostrarPista () {
		if(pistasAbiertas == false){
			textos.text = LocalizationManager.GetTermTranslation ("pistaoculta");
		}else{
			textos.text = LocalizationManager.GetTermTranslation (pistas.ToString());
		}
	}

	void QuePistaMostrar (){}

	void Desbloquear () {
		pistasAbiertas = true;
		QuePistaMostrar ();
		MostrarPista ();
	}
}
