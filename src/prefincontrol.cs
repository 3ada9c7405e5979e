using UnityEngine;
using I2.Loc;

public class prefincontrol : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shows the "prefin" guide text as soon as the scene starts.
		GuiaController.ShowGuide (LocalizationManager.GetTermTranslation ("prefin"));
	}
}
