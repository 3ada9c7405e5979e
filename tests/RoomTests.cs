/*
 * xUnit tests that play the game's scripts through Host: they build the objects a room holds, send
 * the messages a tap would send, advance frames and then check the GameController fields,
 * PlayerPrefs, sprite colours, rotations and the loaded scene. Every test starts with Host.Game,
 * so each one begins with no objects and no saved game. Scene names and the expected texts come
 * from the build list and the language file that the engine reads.
 */
using System.Collections.Generic;
using System.Reflection;
using I2.Loc;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>What the player finds and solves in the rooms, the guides, and the saved game.</summary>
public class RoomTests {
	/// <summary>
	/// Creates BotonLibro and TextPista by name next to the clue, since the test later finds and
	/// checks both; the short run gives each new behaviour its Start before any pickup message.
	/// </summary>
	static GameObject Clue (out tk2dTextMesh texto) {
		new GameObject ("BotonLibro");
		texto = Host.Add<tk2dTextMesh> ("TextPista");
		GameObject clue = new GameObject ("Pista");
		clue.AddComponent<AudioSource> ();
		PistaEncontrada pista = clue.AddComponent<PistaEncontrada> ();
		// A curve from alpha 0 at time 0 to alpha 1 at time 1, which this engine evaluates as a
		// straight line.
		pista.acAlpha = new AnimationCurve (new Keyframe (0, 0), new Keyframe (1, 1));
		pista.topgradient = Color.white;
		pista.bottomgradient = Color.white;
		Host.Run (0.05f);
		return clue;
	}

	[Fact]
	public void ClueIsRecordedOnceSavedAndItsTextFades () {
		GameController gc = Host.Game ();
		GameObject clue = Clue (out tk2dTextMesh texto);
		Transform libro = GameObject.Find ("BotonLibro").transform;
		clue.SendMessage ("cogerPista");
		// A second pickup of the same clue must change nothing: the name list, the count and the
		// saved flag stay as after the first.
		clue.SendMessage ("cogerPista");
		Assert.Equal (new[] { "Pista_animales_colores" }, gc.nombrePistas);
		Assert.Equal (1, gc.pistasEncontradas);
		// A saved bool reads back as 1, since GameController stores flags as 1 or 0.
		Assert.Equal (1, PlayerPrefs.GetInt ("pista1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PistaReciente"));
		Assert.Equal (1f, texto.color.a);
		Host.Run (0.5f);
		// Half a second in, the book is swinging; after 2.5 seconds it is back at rest. The shake
		// offset is scaled by (1 - k), which is 0 when the tween ends at k = 1, so z ends at
		// exactly 0.
		Assert.NotEqual (0f, libro.eulerAngles.z);
		Assert.InRange (texto.color.a, 0.7f, 0.8f);
		Host.Run (2f);
		Assert.Equal (0f, libro.eulerAngles.z);
		Assert.InRange (texto.color.a, 0f, 0.02f);
	}

	[Fact]
	public void CluesWaitForTheirConditionAndTenToTwelveShareOneEntry () {
		GameController gc = Host.Game ();
		GameObject clue = Clue (out tk2dTextMesh texto);
		string[] guarded = { "cogerPista3", "cogerPista4", "cogerPista8", "cogerPista14" };
		// None of the four guarded pickups count while their conditions are unset.
		foreach (string coger in guarded) clue.SendMessage (coger);
		Assert.Equal (0, gc.pistasEncontradas);
		gc.PuzleCasita = true;
		gc.PiezasColocadas = 4;
		gc.LlaveRaraUsada = true;
		gc.BotonUsado = true;
		// With the four conditions set, the same four messages now add one clue each, giving 4.
		foreach (string coger in guarded) clue.SendMessage (coger);
		Assert.Equal (4, gc.pistasEncontradas);
		clue.SendMessage ("cogerPista10");
		clue.SendMessage ("cogerPista11");
		clue.SendMessage ("cogerPista12");
		// The three sub-clues 10, 11 and 12 raise subpistas to 3 but add only one clue, 4 to 5,
		// under a single shared name.
		Assert.Equal (5, gc.pistasEncontradas);
		Assert.Equal (3, gc.subpistas);
		Assert.Single (gc.nombrePistas, "Libro_pistas_hueco_fotos");
	}

	[Fact]
	public void HintEntryShowsHiddenTextUntilUnlocked () {
		Host.Game ();
		PistasController entrada = Host.Add<PistasController> ("Pista3");
		entrada.textos = Host.Add<tk2dTextMesh> ("Texto");
		entrada.pistas = 3;
		Host.Run (0.05f);
		// The expected text is read from the same language file, so the test follows whatever that
		// term holds.
		Assert.Equal (LocalizationManager.GetTermTranslation ("pistaoculta"), entrada.textos.text);
		entrada.gameObject.SendMessage ("Desbloquear");
		// Unlocking entry 3 replaces the hidden text with that entry's text from the language
		// file.
		Assert.Equal ("The bracelet hides numbers.", entrada.textos.text);
	}

	[Fact]
	public void HintBookOpensAndClosingClearsTheRecentClue () {
		GameController gc = Host.Game ();
		gc.PistaReciente = true;
		gc.SaveGameStatus ();
		// The clone is found as "libro(Clone)", the name Instantiate gives a copy in this engine.
		GameObject prefab = new GameObject ("libro");
		prefab.AddComponent<DestroyBook> ();
		Host.Add<BotonLibro> ("BotonLibro").libro = prefab;
		GameObject.Find ("BotonLibro").SendMessage ("VerPistas");
		GameObject book = GameObject.Find ("libro(Clone)");
		Assert.NotNull (book);
		book.SendMessage ("close");
		Assert.False (gc.PistaReciente);
		Assert.Equal (0, PlayerPrefs.GetInt ("PistaReciente"));
		// Uses == rather than Assert.Null: a destroyed object is still a live reference, but the
		// engine's == reports it equal to null.
		Assert.True (book == null);
	}

	static GameObject Guia () {
		GameObject panel = new GameObject ("Guia");
		GuiaController guia = panel.AddComponent<GuiaController> ();
		guia.texto = panel.AddComponent<TextMeshPro> ();
		guia.panel = panel.AddComponent<SpriteRenderer> ();
		return panel;
	}

	[Fact]
	public void ClosingGuidesSavesThemAndGuideTwoClearsTheCorridor () {
		GameController gc = Host.Game ();
		// The panel must exist before any Close, because its Awake sets the static instance that
		// ShowGuide and CloseGuide use.
		GameObject guia = Guia ();
		ControlPasillo puerta = Host.Add<ControlPasillo> ("Puerta");
		tk2dSprite negro = Host.Add<tk2dSprite> ("Negro");
		negro.color = Color.black;
		puerta.negros = new[] { negro };
		CloseGuide close = Host.Add<CloseGuide> ("Cerrar");
		close.keyname = "Guide1";
		Host.Run (0.05f);
		// After Start, ControlPasillo leaves the overlay black while Guide2 is still false.
		Assert.Equal (Color.black, negro.color);
		close.gameObject.SendMessage ("Close");
		Assert.Equal (1, PlayerPrefs.GetInt ("Guide1"));
		Assert.False (guia.GetComponent<SpriteRenderer> ().enabled);
		close.keyname = "Guide2";
		// Closing guide 2 clears the corridor overlay at once and also sets fantasma.
		close.gameObject.SendMessage ("Close");
		Assert.Equal (Color.clear, negro.color);
		Assert.True (gc.fantasma);
		Assert.Equal (1, PlayerPrefs.GetInt ("Guide2"));
	}

	[Fact]
	public void PrefinGuideShowsAndClosingItLeadsToFinalParteUno () {
		Host.Game ();
		// The scene is loaded before the room's objects are created, because a load destroys every
		// object not kept across loads.
		Application.LoadLevel ("prefin");
		GameObject guia = Guia ();
		Host.Add<prefincontrol> ("Prefin");
		CloseGuide close = Host.Add<CloseGuide> ("Cerrar");
		close.keyname = "prefin";
		Host.Run (0.05f);
		Assert.Equal (LocalizationManager.GetTermTranslation ("prefin"), guia.GetComponent<TextMeshPro> ().text);
		Assert.True (guia.GetComponent<SpriteRenderer> ().enabled);
		close.gameObject.SendMessage ("Close");
		Assert.False (guia.GetComponent<SpriteRenderer> ().enabled);
		// 0.9 seconds after closing, the scene is still prefin; by 1.1 seconds it has changed, so
		// the switch falls between the two.
		Host.Run (0.9f);
		Assert.Equal ("prefin", Application.loadedLevelName);
		Host.Run (0.2f);
		Assert.Equal ("finalparteuno", Application.loadedLevelName);
	}

	static ControlPuzleCajon Cajon () {
		// Load first, so the fader and puzzle created next survive into the scene they belong to.
		Application.LoadLevel ("SubPuzleCajon");
		Host.Fader ();
		ControlPuzleCajon cajon = Host.Add<ControlPuzleCajon> ("Puzle");
		cajon.luz1 = Host.Add<tk2dSprite> ("Luz1");
		cajon.luz2 = Host.Add<tk2dSprite> ("Luz2");
		cajon.luz3 = Host.Add<tk2dSprite> ("Luz3");
		cajon.luz4 = Host.Add<tk2dSprite> ("Luz4");
		// All presses come only after this 1.5-second run.
		Host.Run (1.5f);
		return cajon;
	}

	/// <summary>
	/// Sends the message straight to the object, without a tk2dUIItem, so no enabled check is
	/// involved.
	/// </summary>
	static void Press (Component target, string method, int times) {
		for (int i = 0; i < times; i++) target.gameObject.SendMessage (method);
	}

	[Fact]
	public void DrawerLightsYellowRedBlueGreenSolveAndReturn () {
		GameController gc = Host.Game ();
		ControlPuzleCajon cajon = Cajon ();
		// Press counts 1, 2, 4 and 3 on lights 1 to 4 give yellow, red, blue and green, the
		// combination that solves the drawer.
		Press (cajon, "Luz1", 1);
		Press (cajon, "Luz2", 2);
		Press (cajon, "Luz3", 4);
		Press (cajon, "Luz4", 3);
		Assert.Equal ("luz_amarilla", cajon.luz1.spriteName);
		Assert.Equal ("luz_roja 1", cajon.luz2.spriteName);
		Assert.Equal ("luz_azul", cajon.luz3.spriteName);
		Assert.Equal ("luz_verde", cajon.luz4.spriteName);
		Assert.True (gc.PuzleCajon);
		Assert.Equal (1, PlayerPrefs.GetInt ("PuzleCajon"));
		// 2.5 seconds after solving, the game is back in pasillo2.
		Host.Run (2.5f);
		Assert.Equal ("pasillo2", Application.loadedLevelName);
	}

	[Fact]
	public void DrawerIgnoresAWrongCombinationAndPressesAfterSolving () {
		GameController gc = Host.Game ();
		ControlPuzleCajon cajon = Cajon ();
		// Light 3 is never pressed, so this combination must leave the drawer unsolved.
		Press (cajon, "Luz1", 2);
		Press (cajon, "Luz2", 1);
		Press (cajon, "Luz4", 3);
		Assert.False (gc.PuzleCajon);
		// Setting the flag by hand marks the drawer as solved without solving it.
		gc.PuzleCajon = true;
		Press (cajon, "Luz1", 1);
		// A press after solving is ignored, so l1 stays at 2.
		Assert.Equal (2, cajon.l1);
		Host.Run (2.5f);
		// Setting the flag alone does not start the return: the scene is still the puzzle.
		Assert.Equal ("SubPuzleCajon", Application.loadedLevelName);
	}

	static ControlReloj Reloj () {
		Host.Pergamino ();
		Host.Fader ();
		ControlReloj reloj = Host.Add<ControlReloj> ("Reloj");
		reloj.horas = new GameObject ("Horas").transform;
		reloj.minutos = new GameObject ("Minutos").transform;
		reloj.puerta = Host.Add<tk2dSprite> ("PuertaReloj");
		reloj.puerta.gameObject.AddComponent<AudioSource> ();
		reloj.llave = Host.Add<tk2dSprite> ("LlaveRara");
		reloj.llave.gameObject.AddComponent<AudioSource> ();
		// Both buttons send the same message to the clock; the tk2dUIItem passed with it is the
		// only thing that tells them apart.
		Host.Button (new GameObject ("BotonMinutos"), reloj.gameObject, "ControlRelojPuzle");
		Host.Button (new GameObject ("BotonHoras"), reloj.gameObject, "ControlRelojPuzle");
		Host.Run (0.05f);
		return reloj;
	}

	[Fact]
	public void ClockShowsDoorAndKeyAndTheKeyGoesToTheInventory () {
		GameController gc = Host.Game ();
		ControlReloj reloj = Reloj ();
		Assert.Equal (Color.clear, reloj.puerta.color);
		// Three minute presses and then six hour presses, half a second apart so each turn can
		// finish.
		for (int i = 0; i < 9; i++) {
			GameObject.Find (i < 3 ? "BotonMinutos" : "BotonHoras").GetComponent<tk2dUIItem> ().SimulateClick ();
			Host.Run (0.5f);
		}
		// Each press turns a hand 30 degrees back: three minute presses give 360 - 90 = 270, six
		// hour presses give 360 - 180 = 180. The check is to two decimals because the angle comes
		// from a tween.
		Assert.Equal (180f, reloj.horas.eulerAngles.z, 2);
		Assert.Equal (270f, reloj.minutos.eulerAngles.z, 2);
		Assert.True (gc.PuzleReloj);
		Assert.Equal (Color.white, reloj.puerta.color);
		Assert.Equal (Color.white, reloj.llave.color);
		// The key only appears once the clock is solved; taking it then adds it to the inventory,
		// saves LlaveRara and hides it.
		reloj.gameObject.SendMessage ("CogerLlave");
		Assert.Equal (new[] { "LlaveRara" }, InventoryController._instance.items);
		Assert.Equal (1, PlayerPrefs.GetInt ("LlaveRara"));
		Assert.Equal (Color.clear, reloj.llave.color);
	}

	[Fact]
	public void ClockTakesNoPressWhileAHandTurns () {
		Host.Game ();
		ControlReloj reloj = Reloj ();
		tk2dUIItem minutos = GameObject.Find ("BotonMinutos").GetComponent<tk2dUIItem> ();
		minutos.SimulateClick ();
		Host.Run (0.2f);
		// A second press 0.2 seconds in, while the first turn is still running, must be ignored.
		minutos.SimulateClick ();
		Host.Run (0.5f);
		Assert.Equal (1, reloj.e1);
		// Only one press counted: e1 is 1 and the minute hand rests at 360 - 30 = 330, not 300.
		Assert.Equal (330f, reloj.minutos.eulerAngles.z, 2);
	}

	[Fact]
	public void DrawerPieceGoesToTheInventoryAndHides () {
		GameController gc = Host.Game ();
		Host.Pergamino ();
		tk2dSprite pieza = Host.Add<tk2dSprite> ("Pieza1");
		pieza.gameObject.AddComponent<AudioSource> ();
		pieza.gameObject.AddComponent<Controlpieza1> ();
		Host.Run (0.05f);
		Assert.Equal (Color.white, pieza.color);
		// Taking the piece adds it to the inventory under its object name, saves Piezacajon1 and
		// hides the sprite.
		pieza.gameObject.SendMessage ("CogerPiezas");
		Assert.Equal (new[] { "Pieza1" }, InventoryController._instance.items);
		Assert.Equal (1, PlayerPrefs.GetInt ("Piezacajon1"));
		Assert.Equal (Color.clear, pieza.color);
	}

	[Fact]
	public void ItemPickupIsTakenOnceHiddenAndShowsItsHint () {
		Host.Game ();
		TextController scroll = Host.Pergamino ();
		SpriteRenderer sprite = Host.Add<SpriteRenderer> ("Linterna");
		sprite.gameObject.AddComponent<AudioSource> ();
		PushItemController item = sprite.gameObject.AddComponent<PushItemController> ();
		item.UnitySprite = true;
		item.textToShow = "Una linterna";
		Host.Run (0.05f);
		item.PushItem ();
		// A second push must add nothing, so the inventory holds one Linterna.
		item.PushItem ();
		Assert.Equal (new[] { "Linterna" }, InventoryController._instance.items);
		Assert.True (sprite.GetComponent<AudioSource> ().isPlaying);
		Assert.False (sprite.enabled);
		Assert.Equal ("Una linterna", scroll.hints.text);
	}

	[Fact]
	public void HintScrollShowsTheTermAndClosesAfterItsTime () {
		Host.Game ();
		TextController scroll = Host.Pergamino ();
		ShowText cartel = Host.Add<ShowText> ("Cartel");
		cartel.key = "pistaoculta";
		Host.Run (0.05f);
		cartel.gameObject.SendMessage ("showText");
		// The scroll shows the term's text from the language file, here "Hidden clue".
		Assert.Equal ("Hidden clue", scroll.hints.text);
		Assert.True (scroll.GetComponent<SpriteRenderer> ().enabled);
		// TimeToClose is 2, so by 2.1 seconds the scroll is hidden and its text emptied.
		Host.Run (2.1f);
		Assert.False (scroll.GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal ("", scroll.hints.text);
	}

	[Fact]
	public void SecondHintReplacesTheTextButKeepsTheFirstCloseTime () {
		Host.Game ();
		TextController scroll = Host.Pergamino ();
		Host.Run (0.05f);
		scroll.ShowHints ("uno");
		Host.Run (1.5f);
		// The second hint comes 1.5 seconds after the first and replaces its text.
		scroll.ShowHints ("dos");
		Assert.Equal ("dos", scroll.hints.text);
		// By 2.1 seconds in total the scroll is closed, 0.6 seconds after the second hint, so the
		// first hint's close time still holds.
		Host.Run (0.6f);
		Assert.False (scroll.inUse);
		Assert.False (scroll.GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void SavedGameRestoresEveryFieldAndRecordsTheLastRoom () {
		GameController gc = Host.Game ();
		// Public instance fields declared on GameController only, so the static _controller is
		// left out. Each bool is set to true and each int to 7, so a field that SaveGameStatus or
		// LoadGameStatus misses comes back different.
		FieldInfo[] fields = typeof (GameController).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		foreach (FieldInfo field in fields) {
			if (field.FieldType == typeof (bool)) field.SetValue (gc, true);
			if (field.FieldType == typeof (int)) field.SetValue (gc, 7);
		}
		gc.nombrePistas.AddRange (new[] { "Pista_pizarra", "Pista_reloj_pasillo" });
		gc.SaveGameStatus ();
		// Reset destroys objects but leaves the PlayerPrefs store, so the new GameController's
		// Awake reads the values just saved.
		Engine.Reset ();
		GameController restored = new GameObject ("GameController").AddComponent<GameController> ();
		// xUnit compares the clue-name lists element by element, since they are not the same list
		// object.
		foreach (FieldInfo field in fields) Assert.Equal (field.GetValue (gc), field.GetValue (restored));
		// The new controller survives these loads because its Awake keeps its object across loads.
		// Subreloj is index 47 and is recorded, then pistas falls outside the room codes and
		// leaves 47, both in the field and on disk.
		Application.LoadLevel ("Subreloj");
		Application.LoadLevel ("pistas");
		Assert.Equal (47, restored.controlScenes);
		Assert.Equal (47, PlayerPrefs.GetInt ("controlScenes"));
		// The Awake of the restored controller made it the static instance.
		Assert.Same (restored, GameController._controller);
	}

	[Fact]
	public void EffectsFlickerAndPulseWithinTheirBounds () {
		Host.Game ();
		Light luz = Host.Add<Light> ("Luz");
		Flicker flicker = luz.gameObject.AddComponent<Flicker> ();
		flicker.minIntensity = 0.5f;
		flicker.maxIntensity = 1.5f;
		tk2dSprite cuchillo = Host.Add<tk2dSprite> ("Cuchillo");
		cuchillo.gameObject.AddComponent<blinkAlpha> ();
		tk2dSprite zona = Host.Add<tk2dSprite> ("Zona");
		zona.gameObject.AddComponent<touchzone> ();
		HashSet<float> intensities = new HashSet<float> ();
		List<float> alphas = new List<float> ();
		// 120 frames, 2 seconds at 60 per second. The light must stay within its bounds every
		// frame, and more than 60 distinct intensities show it changes on most frames.
		for (int i = 0; i < 120; i++) {
			Engine.Frame (1f / 60);
			Assert.InRange (luz.intensity, 0.5f, 1.5f);
			intensities.Add (luz.intensity);
			alphas.Add (cuchillo.color.a);
			// The touch zone keeps its fixed yellow colour and takes the knife's alpha on the same
			// frame, so the two pulse in step.
			Assert.Equal (new Color (253f / 255f, 1f, 137f / 255f, cuchillo.color.a), zona.color);
		}
		Assert.True (intensities.Count > 60);
		// The knife's alpha starts near 2 on the first frame and is between 0.3 and 0.4 by the
		// last.
		Assert.InRange (alphas[0], 1.99f, 2f);
		Assert.InRange (alphas[119], 0.3f, 0.4f);
	}

	[Fact]
	public void IntroFiguresFadeOutOneAfterAnother () {
		Host.Game ();
		alumnosdesap alumnos = Host.Add<alumnosdesap> ("Alumnos");
		alumnos.al1 = Host.Add<tk2dSprite> ("Al1");
		alumnos.al2 = Host.Add<tk2dSprite> ("Al2");
		alumnos.al3 = Host.Add<tk2dSprite> ("Al3");
		// Running times add up: at 0.65 seconds the first figure is still opaque and is clear by
		// 1.85 seconds. The third follows, clear by 3.15 seconds, and the second goes last, clear
		// by 5.15 seconds, each one still opaque until the one before it has gone.
		Host.Run (0.65f);
		Assert.Equal (1f, alumnos.al1.color.a);
		Host.Run (1.2f);
		Assert.Equal (Color.clear, alumnos.al1.color);
		Assert.Equal (1f, alumnos.al3.color.a);
		Host.Run (1.3f);
		Assert.Equal (Color.clear, alumnos.al3.color);
		Assert.Equal (1f, alumnos.al2.color.a);
		Host.Run (2f);
		Assert.Equal (Color.clear, alumnos.al2.color);
	}
}
