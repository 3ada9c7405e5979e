/*
 * Records clues the player finds in GameController and gives feedback. Each cogerPista method runs
 * only while its clue flag is false, and some also need a puzzle or item flag. When it runs, it
 * plays a sound, shakes the book button, appends a clue name to nombrePistas, counts the clue,
 * sets the flag, marks a recent clue, shows the found-clue text and saves. AlphaTextos then fades
 * that text out over time seconds. Start makes the text transparent so it stays unseen until a
 * clue is found.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using I2.Loc;

public class PistaEncontrada : MonoBehaviour {
	GameController gc;
	GameObject botonLibro;
	tk2dTextMesh texto;
	/// <summary>
	/// Sampled from 0 to 1 across the fade; its value is subtracted from 1 to give the text alpha,
	/// so a curve rising to 1 ends fully transparent.
	/// </summary>
	public AnimationCurve acAlpha;
	/// <summary>
	/// Fade length in seconds; AlphaTextos divides the elapsed time by it to get the curve
	/// position.
	/// </summary>
	public float time = 2;
	/// <summary>
	/// Gradient colours applied to the text when a clue is found; AlphaTextos then overwrites their
	/// alpha every frame.
	/// </summary>
	public Color topgradient;
	public Color bottomgradient;

	void Start () {
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController>();
		}
		if (botonLibro == null) {
			botonLibro = GameObject.Find ("BotonLibro");
		}
		if (texto == null) {
			texto = GameObject.Find ("TextPista").GetComponent <tk2dTextMesh> ();
		}
		// Both stops are cleared, matching the top and bottom gradient colours that the cogerPista
		// methods set.
		texto.color = Color.clear;
		texto.color2 = Color.clear;
	}

	void cogerPista () {
		// The flag check makes each clue count once; a repeated call changes nothing.
		if(gc.pista1 == false){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("Pista_animales_colores");
			gc.pistasEncontradas++;
			gc.pista1 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	void cogerPista2 () {
		if(gc.pista2 == false){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("Pista_maletin_Libro_Pistas");
			gc.pistasEncontradas++;
			gc.pista2 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	void cogerPista3 () {
		// Works only after the PuzleCasita flag is set; until then the call does nothing, and the
		// clue can still be found later.
		if(gc.pista3 == false && gc.PuzleCasita == true){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("Pista_numeros_pulsera");
			gc.pistasEncontradas++;
			gc.pista3 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	public void cogerPista4 () {
		// Needs exactly four placed pieces, as counted in PiezasColocadas.
		if(gc.pista4 == false && gc.PiezasColocadas == 4){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("Pista_puzle_cuadro_aula");
			gc.pistasEncontradas++;
			gc.pista4 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	void cogerPista5 () {
		if(gc.pista5 == false ){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("Pista_plato_comedor");
			gc.pistasEncontradas++;
			gc.pista5 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	public void cogerPista6 () {
		if(gc.pista6 == false ){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("Pista_pizarra");
			gc.pistasEncontradas++;
			gc.pista6 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	public void cogerPista7 () {
		if(gc.pista7 == false ){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("Pista_reloj_pasillo");
			gc.pistasEncontradas++;
			gc.pista7 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	public void cogerPista8 () {
		// Also needs the LlaveRaraUsada flag.
		if(gc.pista8 == false && gc.LlaveRaraUsada == true){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("Pista_simbolos_frigo");
			gc.pistasEncontradas++;
			gc.pista8 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	public void cogerPista9 () {
		if(gc.pista9 == false ){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("Pistas_codigo_sala_maquinas");
			gc.pistasEncontradas++;
			gc.pista9 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	/// <summary>
	/// Clues 10, 11 and 12 share one book entry. Whichever is found first, while subpistas is still
	/// 0, adds the entry and counts it; the others only raise subpistas. For example, finding 11
	/// and then 10 adds one entry and leaves subpistas at 2.
	/// </summary>
	public void cogerPista10 () {
		if(gc.pista10 == false ){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			if(gc.subpistas == 0){
				gc.nombrePistas.Add ("Libro_pistas_hueco_fotos");
				gc.pistasEncontradas++;
			}
			gc.pista10 = true;
			gc.subpistas++;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	public void cogerPista11 () {
		if(gc.pista11 == false ){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			if(gc.subpistas == 0){
				gc.nombrePistas.Add ("Libro_pistas_hueco_fotos");
				gc.pistasEncontradas++;
			}
			gc.pista11 = true;
			gc.subpistas++;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	public void cogerPista12 () {
		if(gc.pista12 == false ){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			if(gc.subpistas == 0){
				gc.nombrePistas.Add ("Libro_pistas_hueco_fotos");
				gc.pistasEncontradas++;
			}
			gc.pista12 = true;
			gc.subpistas++;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	public void cogerPista13 () {
		if(gc.pista13 == false ){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("pista_grados_cofre_despacho");
			gc.pistasEncontradas++;
			gc.pista13 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	public void cogerPista14 () {
		// Also needs the BotonUsado flag.
		if(gc.pista14 == false && gc.BotonUsado == true){
			GetComponent <AudioSource>().Play ();
			botonLibro.transform.DOShakeRotation (2, new Vector3 (0, 0, 13), 15, 40);
			gc.nombrePistas.Add ("pista_monitor_libro_pistas");
			gc.pistasEncontradas++;
			gc.pista14 = true;
			texto.color = topgradient;
			texto.color2 = bottomgradient;
			StartCoroutine (AlphaTextos ());
			gc.PistaReciente = true;
			gc.SaveGameStatus ();
		}
	}

	/// <summary>
	/// Runs once per frame until timer passes time. With time 2 and a curve rising linearly from 0
	/// to 1, at timer 0.5 the alpha is 1 - 0.25 = 0.75. Only alpha changes, so the gradient colours
	/// from the cogerPista method are kept.
	/// </summary>
	IEnumerator AlphaTextos () {
		float timer = 0;
		float evalAlpha = 0;
		while(timer <= time){
			evalAlpha = 1-acAlpha.Evaluate(timer/time);
			Color updatedTopColor = texto.color;
			Color updatedBottomColor = texto.color2;
			updatedTopColor.a = evalAlpha;
			updatedBottomColor.a = evalAlpha;
			texto.color = updatedTopColor;
			texto.color2 = updatedBottomColor;
			// Advances by frame time, so the fade lasts about time seconds at any frame rate.
			timer += Time.deltaTime;
			yield return null;
		}
	}
}
