/*
 * On the first PushItem call, adds this object to the inventory and plays its sound. It hides the
 * object by disabling its SpriteRenderer or MeshRenderer, as UnitySprite selects, and shows
 * textToShow on the hint panel.
 */
using UnityEngine;
using I2.Loc;

public class PushItemController : MonoBehaviour {
	bool Cogido;
	public string textToShow;
	public bool UnitySprite;
	TextController hintController;

	
	void Start () {
		if (hintController == null) {
			hintController = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController>();
		}
	}
	
	public void PushItem () {
		if (Cogido == false) {
			InventoryController._instance.AddItems (gameObject);
			gameObject.GetComponent <AudioSource> ().Play ();
			if (UnitySprite == true) {
				gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			} else {
				gameObject.GetComponent <MeshRenderer> ().enabled = false;
			}
			hintController.ShowHints (textToShow);
			Cogido = true;
		}
	}

	public void PlayVideo () {
		
	}
}
