/*
 * Keeps the player's progress as public fields: guide and clue flags, clue names and counts, and
 * puzzle and key state. Other scripts read and change these fields directly, then call
 * SaveGameStatus to write them to PlayerPrefs and flush them. Awake makes this instance the static
 * _controller, keeps its object across scene loads and reads every field back, so values are ready
 * before any Start runs. A field with no saved key comes back as false, 0 or an empty list. Each
 * bool is stored as the int 1 or 0 through SetBool and GetBool.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The saved game, on the "GameController" object of the first scene; kept across scene loads and
/// restored from PlayerPrefs on Awake.
/// </summary>
public class GameController : MonoBehaviour 
{
	/// <summary>
	/// Set by each Awake, so a second GameController that wakes later replaces the first as the
	/// shared instance.
	/// </summary>
	public static GameController _controller;
	public bool historia;
	public int controlScenes;
	public bool Guide1;
	public bool Guide2;
	public bool Guide3;
	public bool Guide4;
	public bool Guide5;
	public bool Guide6;
	public bool Guide7;
	public bool Guide8;
	public bool Guide9;
	public bool fantasma;
	public bool PistaReciente;
	/// <summary>
	/// Saved as one string joined with ';', so a name must not contain ';' or it loads back as
	/// several entries.
	/// </summary>
	public List<string> nombrePistas = new List<string>();
	public int pistasEncontradas;
	public bool pista1;
	public bool pista2;
	public bool pista3;
	public bool pista4;
	public bool pista5;
	public bool pista6;
	public bool pista7;
	public bool pista8;
	public bool pista9;
	public bool pista10;
	public bool pista11;
	public bool pista12;
	public bool pista13;
	public bool pista14;
	public int subpistas;
	public bool PuzleCasita;
	public int PiezasColocadas;
	public bool LlaveRara;
	public bool LlaveRaraUsada;
	public bool BotonUsado;
	public bool PuzleCajon;
	public bool PuzleReloj;
	public bool Piezacajon1;

	void Awake()
	{
		_controller = this;
		// Only the object is marked here; loading the saved game does not depend on this order.
		DontDestroyOnLoad(gameObject);
		// Runs in Awake, before other scripts' Start, so a script that reads a flag in Start
		// already sees the saved value.
		LoadGameStatus();
	}

	/// <summary>
	/// Codes 1 and 10 to 62 are the rooms, by build index; entering one records it as the room
	/// Continue and the hints screen go back to.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		// For example, loading index 47 records it, while a scene such as 2 or 63 leaves the
		// recorded room as it was.
		if(level == 1 || (level >= 10 && level <= 62))
		{
			controlScenes = level;
			historia = true;
			// Each room change is written to disk at once, so quitting in a room resumes there.
			SaveGameStatus();
		}
	}

	public void SaveGameStatus()
	{
		SetBool("historia", historia);
		PlayerPrefs.SetInt("controlScenes", controlScenes);
		SetBool("Guide1", Guide1);
		SetBool("Guide2", Guide2);
		SetBool("Guide3", Guide3);
		SetBool("Guide4", Guide4);
		SetBool("Guide5", Guide5);
		SetBool("Guide6", Guide6);
		SetBool("Guide7", Guide7);
		SetBool("Guide8", Guide8);
		SetBool("Guide9", Guide9);
		SetBool("fantasma", fantasma);
		SetBool("PistaReciente", PistaReciente);
		// An empty list is saved as "", which the check in LoadGameStatus turns back into an empty
		// list.
		PlayerPrefs.SetString("nombrePistas", string.Join(";", nombrePistas));
		PlayerPrefs.SetInt("pistasEncontradas", pistasEncontradas);
		SetBool("pista1", pista1);
		SetBool("pista2", pista2);
		SetBool("pista3", pista3);
		SetBool("pista4", pista4);
		SetBool("pista5", pista5);
		SetBool("pista6", pista6);
		SetBool("pista7", pista7);
		SetBool("pista8", pista8);
		SetBool("pista9", pista9);
		SetBool("pista10", pista10);
		SetBool("pista11", pista11);
		SetBool("pista12", pista12);
		SetBool("pista13", pista13);
		SetBool("pista14", pista14);
		PlayerPrefs.SetInt("subpistas", subpistas);
		SetBool("PuzleCasita", PuzleCasita);
		PlayerPrefs.SetInt("PiezasColocadas", PiezasColocadas);
		SetBool("LlaveRara", LlaveRara);
		SetBool("LlaveRaraUsada", LlaveRaraUsada);
		SetBool("BotonUsado", BotonUsado);
		SetBool("PuzleCajon", PuzleCajon);
		SetBool("PuzleReloj", PuzleReloj);
		SetBool("Piezacajon1", Piezacajon1);
		// Until this call the values live only in the PlayerPrefs store in memory.
		PlayerPrefs.Save();
	}

	void LoadGameStatus()
	{
		historia = GetBool("historia");
		controlScenes = PlayerPrefs.GetInt("controlScenes");
		Guide1 = GetBool("Guide1");
		Guide2 = GetBool("Guide2");
		Guide3 = GetBool("Guide3");
		Guide4 = GetBool("Guide4");
		Guide5 = GetBool("Guide5");
		Guide6 = GetBool("Guide6");
		Guide7 = GetBool("Guide7");
		Guide8 = GetBool("Guide8");
		Guide9 = GetBool("Guide9");
		fantasma = GetBool("fantasma");
		PistaReciente = GetBool("PistaReciente");
		string nombres = PlayerPrefs.GetString("nombrePistas");
		// "".Split(';') yields one empty string, so without this check a game with no clues would
		// load one "" entry.
		if(nombres != "")
		{
			// Appends to the current list, so it relies on the list being empty, as it is on a
			// newly added component.
			nombrePistas.AddRange(nombres.Split(';'));
		}
		pistasEncontradas = PlayerPrefs.GetInt("pistasEncontradas");
		pista1 = GetBool("pista1");
		pista2 = GetBool("pista2");
		pista3 = GetBool("pista3");
		pista4 = GetBool("pista4");
		pista5 = GetBool("pista5");
		pista6 = GetBool("pista6");
		pista7 = GetBool("pista7");
		pista8 = GetBool("pista8");
		pista9 = GetBool("pista9");
		pista10 = GetBool("pista10");
		pista11 = GetBool("pista11");
		pista12 = GetBool("pista12");
		pista13 = GetBool("pista13");
		pista14 = GetBool("pista14");
		subpistas = PlayerPrefs.GetInt("subpistas");
		PuzleCasita = GetBool("PuzleCasita");
		PiezasColocadas = PlayerPrefs.GetInt("PiezasColocadas");
		LlaveRara = GetBool("LlaveRara");
		LlaveRaraUsada = GetBool("LlaveRaraUsada");
		BotonUsado = GetBool("BotonUsado");
		PuzleCajon = GetBool("PuzleCajon");
		PuzleReloj = GetBool("PuzleReloj");
		Piezacajon1 = GetBool("Piezacajon1");
	}

	void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	bool GetBool(string key)
	{
		// Only a stored 1 reads as true; a missing key gives 0 and so false.
		return PlayerPrefs.GetInt(key) == 1;
	}
}
