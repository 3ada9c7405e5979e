/*
 * Translates the key term through I2 Localization and shows it on the hint panel found in Awake.
 */
using UnityEngine;
using I2.Loc;

public class ShowText : MonoBehaviour {
	public string key;
	TextController hintController;

	void Awake () {

		if (hintController == null) {
			hintController = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController>();
		}
	}


	void showText () {

		hintController.ShowHints (LocalizationManager.GetTermTranslation (key));
	}
}
