using UnityEngine;

/// <summary>
/// Leaves the clue scene by loading the level whose build index is the number stored in
/// gc.controlScenes.
/// </summary>
public class CerrarPistas : MonoBehaviour 
{
	private GameController gc;
	
	void Awake()
	{
		if(gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
	}

	void Cerrar () 
	{
		Application.LoadLevel(gc.controlScenes);
		
	}	
}
