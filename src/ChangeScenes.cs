using UnityEngine;

/// <summary>
/// ChangeScene sends the Fader's Transition to the scene named in the scene field. Because tr is
/// found in Start, ChangeScene must not run before Start.
/// </summary>
public class ChangeScenes : MonoBehaviour 
{
	public string scene;
	Transition tr;
	private GameController gc;
	
	void Start()
	{
		
		if(gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
		if(tr == null)
		{
			tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
		
	}
	
	public void ChangeScene()
	{	
		tr.sceneToChange = scene;
		tr.fadedNow = true;
	}
}
