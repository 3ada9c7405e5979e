/*
 * Runs the main menu. The start button's label and action both depend on gc.historia: false starts
 * a new game at Intro1, and true resumes at the scene mapped from gc.controlScenes. An options
 * panel slides in and out with DOTween, while the static optionsOnFire flag records whether it is
 * open. Three handlers open external pages with Application.OpenURL.
 */
using UnityEngine;
using TMPro;
using I2.Loc;
using DG.Tweening;

public class ControlMenu : MonoBehaviour 
{
	private GameController gc;
	public TextMeshPro textBotonStart;
	public GameObject panelOptions;
	/// <summary>
	/// Static, so other classes can check whether the options panel is open without a ControlMenu
	/// reference. It is set before each tween starts, not when the tween ends.
	/// </summary>
	public static bool optionsOnFire = false;
	
	// Use this for initialization
	void Awake()
	{
		// Taken from the static GameController._controller in Awake, so it is set before Start
		// calls UpdateText; if that instance is null, UpdateText throws.
		gc = GameController._controller;
	}
	void Start () 
	{
		UpdateText();
	}
	
	/// <summary>
	/// The two branches cover both values of historia, so one of the two localized terms is applied
	/// on each call. The text comes from the current I2 localization language.
	/// </summary>
	public void UpdateText ()
	{
		if(gc.historia == false)
		{
			textBotonStart.text = LocalizationManager.GetTermTranslation("Start");
		}
		else if(gc.historia == true)
		{
			textBotonStart.text = LocalizationManager.GetTermTranslation("Continue");

		}
	}
	
	void Options ()
	{
		optionsOnFire = true;	
		// Tweens the panel's world y to 0 over half a second at constant speed.
		panelOptions.transform.DOMoveY(0,0.5f).SetEase(Ease.Linear);
	}
	
	void CerrarOpciones()
	{
		optionsOnFire = false;
		// Moves the panel back to y = 1920 with the same half-second linear tween.
		panelOptions.transform.DOMoveY(1920,0.5f).SetEase(Ease.Linear);
	}
	
	void OtherGames()
	{
		// Opens a store listing page in the browser.
		string url = "https://play.google.com/store/apps/dev?id=DEVELOPER_ID";
		Application.OpenURL(url);
	}
	
	/// <summary>
	/// With historia false, this loads Intro1 directly, without the Fader transition. Otherwise it
	/// resumes from controlScenes: 1 maps to EntradaCasa, and 10 to 62 map in order to the scenes
	/// BackButtonControl handles. For example, 42 loads director.
	/// </summary>
	void ButtonStart()
	{
		
		if(gc.historia == false)
		{
			Application.LoadLevel("Intro1");
		}
		else if(gc.historia == true)
		{
			// Values with no branch, such as 0 or 2 to 9, fall through every test and leave the
			// menu on screen.
			if(gc.controlScenes == 1)
			{
				Application.LoadLevel("EntradaCasa");
			}
			else if(gc.controlScenes == 10)
			{
				Application.LoadLevel("Subbuzon");
			}
			else if(gc.controlScenes == 11)
			{
				Application.LoadLevel("hall");
			}
			else if(gc.controlScenes == 12)
			{
				Application.LoadLevel("aseo");
			}
			else if(gc.controlScenes == 13)
			{
				Application.LoadLevel("subaseo");
			}
			else if(gc.controlScenes == 14)
			{
				Application.LoadLevel("pasillo");
			}
			else if(gc.controlScenes == 15)
			{
				Application.LoadLevel("pasillo2");
			}
			else if(gc.controlScenes == 16)
			{
				Application.LoadLevel("limpieza");
			}
			else if(gc.controlScenes == 17)
			{
				Application.LoadLevel("hab2");
			}
			else if(gc.controlScenes == 18)
			{
				Application.LoadLevel("SubPuzleCajon");
			}
			else if(gc.controlScenes == 19)
			{
				Application.LoadLevel("SubMaletin");
			}
			else if(gc.controlScenes == 20)
			{
				Application.LoadLevel("SubMaletinAbierto");
			}
			else if(gc.controlScenes == 21)
			{
				Application.LoadLevel("SubCajonAbierto");
			}
			else if(gc.controlScenes == 22)
			{
				Application.LoadLevel("SubCasita");
			}
			else if(gc.controlScenes == 23)
			{
				Application.LoadLevel("hab1");
			}
			else if(gc.controlScenes == 24)
			{
				Application.LoadLevel("rellano");
			}
			else if(gc.controlScenes == 25)
			{
				Application.LoadLevel("hall2");
			}
			else if(gc.controlScenes == 26)
			{
				Application.LoadLevel("SubCuadroPasillo");
			}
			else if(gc.controlScenes == 27)
			{
				Application.LoadLevel("SubCuadroPasillo2");
			}
			else if(gc.controlScenes == 28)
			{
				Application.LoadLevel("SubAlmohada");
			}
			else if(gc.controlScenes == 29)
			{
				Application.LoadLevel("SubArmario");
			}
			else if(gc.controlScenes == 30)
			{
				Application.LoadLevel("SalaJuegos");
			}
			else if(gc.controlScenes == 31)
			{
				Application.LoadLevel("aula");
			}
			else if(gc.controlScenes == 32)
			{
				Application.LoadLevel("SubPuzleVideo");
			}
			else if(gc.controlScenes == 33)
			{
				Application.LoadLevel("SubMaquinaBolas");
			}
			else if(gc.controlScenes == 34)
			{
				Application.LoadLevel("patio");
			}
			else if(gc.controlScenes == 35)
			{
				Application.LoadLevel("Subdesague");
			}
			else if(gc.controlScenes == 36)
			{
				Application.LoadLevel("Cine");
			}
			else if(gc.controlScenes == 37)
			{
				Application.LoadLevel("Subproyector");
			}
			else if(gc.controlScenes == 38)
			{
				Application.LoadLevel("SubCuadroCine");
			}
			else if(gc.controlScenes == 39)
			{
				Application.LoadLevel("Subcuadroletras");
			}
			else if(gc.controlScenes == 40)
			{
				Application.LoadLevel("Subclaveacceso");
			}
			else if(gc.controlScenes == 41)
			{
				Application.LoadLevel("Subpuzlepuntos");
			}
			else if(gc.controlScenes == 42)
			{
				Application.LoadLevel("director");
			}
			else if(gc.controlScenes == 43)
			{
				Application.LoadLevel("Subpuzlecomedor");
			}
			else if(gc.controlScenes == 44)
			{
				Application.LoadLevel("Comedor");
			}
			else if(gc.controlScenes == 45)
			{
				Application.LoadLevel("Subplato");
			}
			else if(gc.controlScenes == 46)
			{
				Application.LoadLevel("Subtelf");
			}
			else if(gc.controlScenes == 47)
			{
				Application.LoadLevel("Subreloj");
			}
			else if(gc.controlScenes == 48)
			{
				Application.LoadLevel("Subbigben");
			}
			else if(gc.controlScenes == 49)
			{
				Application.LoadLevel("Subcamion");
			}
			else if(gc.controlScenes == 50)
			{
				Application.LoadLevel("Subcocina");
			}
			else if(gc.controlScenes == 51)
			{
				Application.LoadLevel("Subnevera");
			}
			else if(gc.controlScenes == 52)
			{
				Application.LoadLevel("SubArmarioDespacho");
			}
			else if(gc.controlScenes == 53)
			{
				Application.LoadLevel("habprivada");
			}
			else if(gc.controlScenes == 54)
			{
				Application.LoadLevel("SubPuzleCirculos");
			}
			else if(gc.controlScenes == 55)
			{
				Application.LoadLevel("SubAzulejos");
			}
			else if(gc.controlScenes == 56)
			{
				Application.LoadLevel("SubInformativa");
			}
			else if(gc.controlScenes == 57)
			{
				Application.LoadLevel("SubAccesoExp");
			}
			else if(gc.controlScenes == 58)
			{
				Application.LoadLevel("SalaOperaciones");
			}
			else if(gc.controlScenes == 59)
			{
				Application.LoadLevel("Subpc");
			}
			else if(gc.controlScenes == 60)
			{
				Application.LoadLevel("SubCajonCocina");
			}
			else if(gc.controlScenes == 61)
			{
				Application.LoadLevel("Subcofredespacho");
			}
			else if(gc.controlScenes == 62)
			{
				// 62 is the highest code handled here; CerrarPistas passes the same number to
				// LoadLevel as a build index.
				Application.LoadLevel("Subinteriorcofre");
			}
		}
		
	}
	
	/// <summary>
	/// Opens a social media page in the browser; Twitter does the same for another account.
	/// </summary>
	void Facebook()
	{
		Application.OpenURL("https://www.facebook.com/SampleDeveloperPage");
	}
	
	void Twitter()
	{
		Application.OpenURL("https://twitter.com/sampledeveloper");
	}
	
}
