using UnityEngine;

/// <summary>
/// Opens the hints screen by loading it as a full scene.
/// </summary>
public class BotonPistas : MonoBehaviour 
{
	void VerPistas () 
	{
		GameController gc = GameObject.Find("GameController").GetComponent<GameController>();
		Application.LoadLevel("pistas");
	}
}
