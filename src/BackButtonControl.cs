/*
 * Runs an in-game back button. Every frame it hides or shows the button's sprite and tk2d UI item
 * depending on the loaded scene. When pressed, it plays the attached AudioSource and sends the
 * Transition component on the object tagged Fader to a parent scene chosen from the current
 * scene's name. Both parts use exact, case-sensitive matches against Application.loadedLevelName.
 * The parent map covers the same 53 scenes, in the same order, that ControlMenu.ButtonStart can
 * resume to besides EntradaCasa.
 */
using UnityEngine;
using TMPro;

public class BackButtonControl : MonoBehaviour 
{
	/// <summary>
	/// Cached Transition from the Fader-tagged object. It is looked up in Start and again in
	/// BackButton whenever it reads as null.
	/// </summary>
	private Transition transition;
	private GameController gc;
	 
	void Start () 
	{
		
		// Both lookups throw NullReferenceException if no object has the Fader tag or no object is
		// named GameController, so both must exist when this component starts.
		if(transition == null)
		{
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
		
		if(gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
				
	}
	
	void Update()
	{
		// Runs every frame, so visibility follows whichever level is loaded while this object is
		// active. None of the 20 names below has an entry in BackButton's parent map; EntradaCasa
		// is where that map ends, and the rest are intro, menu, clue and ending scenes.
		if(Application.loadedLevelName == "EntradaCasa" || Application.loadedLevelName == "Pre-Intro" || 
		Application.loadedLevelName == "Menu" || Application.loadedLevelName == "Opciones" || 
        Application.loadedLevelName == "prefin" || Application.loadedLevelName == "finalparteuno" || 
        Application.loadedLevelName == "final2" || Application.loadedLevelName == "OtherGames"  || 
        Application.loadedLevelName == "pistas"  || Application.loadedLevelName == "libro" || 
		Application.loadedLevelName == "interiorjugarreta" || Application.loadedLevelName == "Intro1" || 
		Application.loadedLevelName == "Intro2" || Application.loadedLevelName == "Intro3" || Application.loadedLevelName == "oscuridad" || Application.loadedLevelName == "Intro4" || 
		Application.loadedLevelName == "Final1" || Application.loadedLevelName == "Final2" || Application.loadedLevelName == "Final3" || Application.loadedLevelName == "prefinal") 
		{
			
			// Disabling the tk2dUIItem as well as the SpriteRenderer turns off the button's UI
			// item too, not just its drawing.
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			gameObject.GetComponent<tk2dUIItem>().enabled = false;
			
		}
		else
		{
			// Re-enabled in every other scene, including any scene absent from BackButton's map,
			// where a press only plays the sound.
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
			gameObject.GetComponent<tk2dUIItem>().enabled = true;
		}
	}

	/// <summary>
	/// The sound plays first and unconditionally. At most one branch then fires, since each
	/// compares against a different name. That branch writes the parent scene into sceneToChange
	/// and sets fadedNow, and the actual load is left to the Transition component.
	/// </summary>
	public void BackButton ()
	{
		//sonido boton
		gameObject.GetComponent<AudioSource>().Play();

		// The Transition cached in Start may belong to a scene that has since unloaded, so it is
		// looked up again. Unity's == null is true for a destroyed object, so a stale reference is
		// replaced here.
		if(transition == null)
		{
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}

		//EntradaCasa
		if(Application.loadedLevelName == "Subbuzon")
			{
				// Example: back in Subbuzon sets sceneToChange to EntradaCasa, where Update then
				// hides this button.
				transition.sceneToChange = "EntradaCasa";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "hall")
			{
				transition.sceneToChange = "EntradaCasa";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "aseo")
			{
				transition.sceneToChange = "hall";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "subaseo")
			{
				transition.sceneToChange = "aseo";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "pasillo")
			{
				transition.sceneToChange = "hall";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "pasillo2")
			{
				transition.sceneToChange = "pasillo";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "limpieza")
			{
				transition.sceneToChange = "pasillo2";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "hab2")
			{
				transition.sceneToChange = "pasillo";
				transition.fadedNow = true;
			}
		// Sub-views return to the room they open from; SubPuzleCajon and SubCajonAbierto both lead
		// to pasillo2.
		if(Application.loadedLevelName == "SubPuzleCajon")
			{
				transition.sceneToChange = "pasillo2";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubMaletin")
			{
				transition.sceneToChange = "hall";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubMaletinAbierto")
			{
				transition.sceneToChange = "hall";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubCajonAbierto")
			{
				transition.sceneToChange = "pasillo2";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubCasita")
			{
				transition.sceneToChange = "hab1";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "hab1")
			{
				transition.sceneToChange = "pasillo";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "rellano")
			{
				transition.sceneToChange = "pasillo2";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "hall2")
			{
				transition.sceneToChange = "rellano";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubCuadroPasillo")
			{
				transition.sceneToChange = "hall2";
				transition.fadedNow = true;
			}
		// Unlike SubCuadroPasillo, which returns to hall2, this view returns to hall.
		if(Application.loadedLevelName == "SubCuadroPasillo2")
			{
				transition.sceneToChange = "hall";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubAlmohada")
			{
				transition.sceneToChange = "hab2";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubArmario")
			{
				transition.sceneToChange = "hab1";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SalaJuegos")
			{
				transition.sceneToChange = "rellano";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "aula")
			{
				transition.sceneToChange = "rellano";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubPuzleVideo")
			{
				transition.sceneToChange = "aula";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubMaquinaBolas")
			{
				transition.sceneToChange = "SalaJuegos";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "patio")
			{
				transition.sceneToChange = "hall2";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subdesague")
			{
				transition.sceneToChange = "patio";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Cine")
			{
				transition.sceneToChange = "rellano";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subproyector")
			{
				transition.sceneToChange = "Cine";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubCuadroCine")
			{
				transition.sceneToChange = "Cine";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subcuadroletras")
			{
				transition.sceneToChange = "aula";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subclaveacceso")
			{
				transition.sceneToChange = "aula";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subpuzlepuntos")
			{
				transition.sceneToChange = "hab1";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "director")
			{
				transition.sceneToChange = "hall";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subpuzlecomedor")
			{
				transition.sceneToChange = "hall2";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Comedor")
			{
				transition.sceneToChange = "hall2";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subplato")
			{
				transition.sceneToChange = "Comedor";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subtelf")
			{
				transition.sceneToChange = "director";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subreloj")
			{
				transition.sceneToChange = "pasillo2";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subbigben")
			{
				transition.sceneToChange = "director";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subcamion")
			{
				transition.sceneToChange = "patio";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subcocina")
			{
				transition.sceneToChange = "Comedor";
				transition.fadedNow = true;
			}
		// Worked chain: Subnevera goes to Subcocina, then Comedor, hall2, rellano, pasillo2,
		// pasillo, hall and EntradaCasa, so eight presses reach the entrance.
		if(Application.loadedLevelName == "Subnevera")
			{
				transition.sceneToChange = "Subcocina";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubArmarioDespacho")
			{
				transition.sceneToChange = "director";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "habprivada")
			{
				transition.sceneToChange = "rellano";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubPuzleCirculos")
			{
				transition.sceneToChange = "hab2";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubAzulejos")
			{
				transition.sceneToChange = "aseo";
				transition.fadedNow = true;
			}
		// SubInformativa returns into another sub-view, SubAzulejos, which in turn returns to
		// aseo.
		if(Application.loadedLevelName == "SubInformativa")
			{
				transition.sceneToChange = "SubAzulejos";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubAccesoExp")
			{
				transition.sceneToChange = "habprivada";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SalaOperaciones")
			{
				transition.sceneToChange = "habprivada";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subpc")
			{
				transition.sceneToChange = "SalaOperaciones";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "SubCajonCocina")
			{
				transition.sceneToChange = "Subcocina";
				transition.fadedNow = true;
			}
		if(Application.loadedLevelName == "Subcofredespacho")
			{
				transition.sceneToChange = "director";
				transition.fadedNow = true;
			}
		// Subinteriorcofre and Subcofredespacho both return to director, not to each other.
		if(Application.loadedLevelName == "Subinteriorcofre")
			{
				transition.sceneToChange = "director";
				transition.fadedNow = true;
			}
	}
}
