/*
 * Shows hint text on a panel. The first ShowHints call enables the background and starts Close,
 * which hides the panel and clears the text after TimeToClose seconds. Calls made while inUse only
 * replace the text and don't restart the timer.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class TextController : MonoBehaviour {

	public TextMeshPro hints;
	private SpriteRenderer backgroundHint;

	public float TimeToClose;
	public bool inUse;

	void Start () {
		backgroundHint = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<SpriteRenderer>();
	}

	public void ShowHints (string pista) {
		hints.text = pista;

		if (!inUse) {
			backgroundHint.enabled = true;
			StopCoroutine (Close ());
			StartCoroutine (Close ());
		}
		inUse = true;
	}

	IEnumerator Close (){
		yield return new WaitForSeconds (TimeToClose);
		backgroundHint.enabled = false;
		hints.text = string.Empty;
		inUse = false;
	}
}
