using UnityEngine;

/// <summary>
/// Loads the pistas scene directly with LoadLevel, without the Fader transition.
/// </summary>
public class BotonPistas : MonoBehaviour 
{
	void VerPistas () 
	{
		Application.LoadLevel("pistas");
	}
}
