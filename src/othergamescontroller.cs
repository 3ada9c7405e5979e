/*
 * Handles a menu screen. Volver loads the scene named Menu, and each other method opens a fixed
 * store page with Application.OpenURL, which hands the address to the platform to open.
 */
using UnityEngine;
using DG.Tweening;

public class othergamescontroller : MonoBehaviour {
	void Volver () {
		Application.LoadLevel ("Menu");
	}

	void BlocksQuiz () {
		// The hl=es query asks the store for its Spanish-language page.
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.blockquiz&hl=es";
		Application.OpenURL (url);
	}

	void LostTown () {
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.losttown&hl=es";
		Application.OpenURL (url);
	}

	void Chronos () {
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.chronosmission&hl=es";
		Application.OpenURL (url);
	}

	void DreamBox () {
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.dreambox&hl=es";
		Application.OpenURL (url);
	}

	void Button () {
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.buttons&hl=es";
		Application.OpenURL (url);
	}

	void SkullIsland () {
		string url = "https://play.google.com/store/apps/details?id=com.pelratra.skullisland&hl=es";
		Application.OpenURL (url);
	}
}
