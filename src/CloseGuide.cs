using UnityEngine;
using System.Collections;

/// <summary>
/// Closes a help guide named by keyname: it sets the matching GuideN flag on the GameController,
/// saves, and closes the guide through GuiaController. A keyname that matches nothing still saves
/// and closes. For prefin, the save and close happen at once, and finalparteuno loads one second
/// later.
/// </summary>
public class CloseGuide : MonoBehaviour 
{
	private GameController gc;
	public string keyname;
	
	void Start()
	{
		if(gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
	}
		
	void Close()
	{
		if(keyname == "Guide1")
		{
			gc.Guide1 = true;
		}
		else if(keyname == "Guide2")
		{
		
			// Needs an object named Puerta with a ControlPasillo in the current scene; otherwise
			// this throws before any flag is set.
			ControlPasillo porta = GameObject.Find ("Puerta").GetComponent<ControlPasillo>();
			porta.QuitarNegros();
            gc.Guide2 = true;
            gc.fantasma = true;
            gc.SaveGameStatus();
		}
		else if(keyname == "Guide3")
		{
			gc.Guide3 = true;
		}
		else if(keyname == "Guide4")
		{
			gc.Guide4 = true;
		}
		else if(keyname == "Guide5")
		{
			gc.Guide5 = true;
		}
		else if(keyname == "Guide6")
		{
			gc.Guide6 = true;
		}
		else if(keyname == "Guide7")
		{
			gc.Guide7 = true;
		}
        else if (keyname == "Guide8")
        {
            gc.Guide8 = true;
        }
        else if (keyname == "Guide9")
        {
            gc.Guide9 = true;
        }
        else if (keyname == "prefin")
        {
            // The prefin scene has no back button: closing its guide leads on to finalparteuno.
            StartCoroutine(Change());
        }
        // Runs after every branch, so the Guide2 path saves a second time and the prefin path
        // saves before its delayed load.
        gc.SaveGameStatus();
        GuiaController.CloseGuide();
	
	}
	
	IEnumerator Change()
	{
		// WaitForSeconds uses scaled time, so the delay stretches if Time.timeScale is lowered.
		yield return new WaitForSeconds(1f);
		Application.LoadLevel ("finalparteuno");
	}

}
