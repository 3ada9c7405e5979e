/*
 * Fades three sprites to transparent over one second each, starting 0.7, 1.9 and 3.9 seconds after
 * Start, in the order al1, al3, al2.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class alumnosdesap : MonoBehaviour {
	public tk2dSprite al1;
	public tk2dSprite al2;
	public tk2dSprite al3;
	
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (0.7f);
		al1.DOColor (Color.clear,1);
		yield return new WaitForSeconds (1.2f);
		al3.DOColor (Color.clear,1);
		yield return new WaitForSeconds (2f);
		al2.DOColor (Color.clear,1);
	}
}
