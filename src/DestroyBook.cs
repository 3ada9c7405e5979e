using UnityEngine;

/// <summary>
/// Closes the clue book: it clears gc.PistaReciente, saves, then destroys this object. gc is found
/// in OnEnable, so it is ready before close can run.
/// </summary>
public class DestroyBook : MonoBehaviour 
{
	private GameController gc;
	
	// Use this for initialization
	void OnEnable () 
	{
		if(gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
	}
	
	void close()
	{ 
		gc.PistaReciente = false;
        gc.SaveGameStatus();
        Destroy(this.gameObject);
	}
}
