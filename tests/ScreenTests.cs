/*
 * Tests for the menu, scene links, back button, hints screen and faders. Each test starts with
 * Host.Game(), which returns the GameController. Host.Run then advances the game by the given
 * seconds, so timed behaviour can be checked at fixed points. Scene changes are checked through
 * Application.loadedLevelName.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>Menus, scene changes and the faders.</summary>
public class ScreenTests {
	/// <summary>
	/// Uses the menu's own TextMeshPro as the start label, then runs 0.05 s so ControlMenu can
	/// write the label before callers read it.
	/// </summary>
	static GameObject Menu () {
		GameObject menu = new GameObject ("Menu");
		menu.AddComponent<ControlMenu> ().textBotonStart = menu.AddComponent<TextMeshPro> ();
		Host.Run (0.05f);
		return menu;
	}

	/// <summary>
	/// Host.Button makes the object clickable with "BackButton" as its message, and the tests click
	/// it through its tk2dUIItem. The SpriteRenderer and AudioSource are added so the tests can see
	/// whether the button is shown and whether it plays a sound.
	/// </summary>
	static GameObject BackButton () {
		GameObject back = new GameObject ("BackButton");
		back.AddComponent<SpriteRenderer> ();
		back.AddComponent<AudioSource> ();
		back.AddComponent<BackButtonControl> ();
		Host.Button (back, back, "BackButton");
		return back;
	}

	[Fact]
	public void MenuLabelReadsStartThenContinueAfterARestart () {
		Host.Game ();
		Assert.Equal ("Start", Menu ().GetComponent<TextMeshPro> ().text);
		// Visiting hall, resetting the engine and adding a fresh GameController stands in for a
		// restart, and the label then reads Continue.
		Application.LoadLevel ("hall");
		Engine.Reset ();
		new GameObject ("GameController").AddComponent<GameController> ();
		Assert.Equal ("Continue", Menu ().GetComponent<TextMeshPro> ().text);
	}

	[Fact]
	public void StartLoadsIntroAndContinueTheSavedRoomButNoOtherCode () {
		GameController gc = Host.Game ();
		Menu ().SendMessage ("ButtonStart");
		Assert.Equal ("Intro1", Application.loadedLevelName);
		// With historia set, ButtonStart loads hab1 both when controlScenes is 23 and when it is
		// 5.
		gc.historia = true;
		gc.controlScenes = 23;
		Menu ().SendMessage ("ButtonStart");
		Assert.Equal ("hab1", Application.loadedLevelName);
		gc.controlScenes = 5;
		Menu ().SendMessage ("ButtonStart");
		Assert.Equal ("hab1", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsPanelSlidesInAndBack () {
		Host.Game ();
		GameObject menu = Menu ();
		GameObject panel = new GameObject ("PanelOptions");
		// The panel starts at y 1920. It is between 900 and 1020 after 0.25 s and at 0 after 0.55
		// s. Once closed, it is back at 1920 after another 0.55 s.
		panel.transform.position = new Vector3 (0, 1920, 0);
		menu.GetComponent<ControlMenu> ().panelOptions = panel;
		menu.SendMessage ("Options");
		Assert.True (ControlMenu.optionsOnFire);
		Host.Run (0.25f);
		Assert.InRange (panel.transform.position.y, 900f, 1020f);
		Host.Run (0.3f);
		Assert.Equal (0f, panel.transform.position.y);
		menu.SendMessage ("CerrarOpciones");
		Assert.False (ControlMenu.optionsOnFire);
		Host.Run (0.55f);
		Assert.Equal (1920f, panel.transform.position.y);
	}

	[Fact]
	public void StoreLinkOpensItsAddress () {
		Host.Game ();
		StringWriter printed = new StringWriter ();
		TextWriter console = Console.Out;
		// Console output is captured so the OpenURL line can be checked. The finally block
		// restores the console even if the send throws, so later tests don't print into this
		// buffer.
		Console.SetOut (printed);
		try {
			Host.Add<othergamescontroller> ("OtherGames").gameObject.SendMessage ("Chronos");
		} finally {
			Console.SetOut (console);
		}
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.pelratra.chronosmission&hl=es", printed.ToString ());
	}

	[Fact]
	public void OtherGamesBackLoadsMenu () {
		Host.Game ();
		Host.Add<othergamescontroller> ("OtherGames").gameObject.SendMessage ("Volver");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BackButtonIsHiddenInMenuAndLeadsToTheParentRoom () {
		Host.Game ();
		// In the Menu scene the button's sprite is hidden. A click plays no sound and loads no
		// scene.
		Application.LoadLevel ("Menu");
		Host.Fader ();
		GameObject back = BackButton ();
		Host.Run (1.5f);
		Assert.False (back.GetComponent<SpriteRenderer> ().enabled);
		back.GetComponent<tk2dUIItem> ().SimulateClick ();
		Host.Run (1.5f);
		Assert.False (back.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal ("Menu", Application.loadedLevelName);

		// In pasillo2 a click plays the sound at once. The scene still reads pasillo2 after 0.5 s
		// and is pasillo after one more second, so the load waits for the fade.
		Application.LoadLevel ("pasillo2");
		Host.Fader ();
		back = BackButton ();
		Host.Run (1.5f);
		Assert.True (back.GetComponent<SpriteRenderer> ().enabled);
		back.GetComponent<tk2dUIItem> ().SimulateClick ();
		Assert.True (back.GetComponent<AudioSource> ().isPlaying);
		Host.Run (0.5f);
		Assert.Equal ("pasillo2", Application.loadedLevelName);
		Host.Run (1f);
		Assert.Equal ("pasillo", Application.loadedLevelName);
	}

	/// <summary>
	/// The first 1.5 s wait lets the fader finish clearing before the link is used. A request made
	/// during the fade-in is dropped, as FaderDropsARequestMadeWhileFadingIn shows. The second wait
	/// covers the fade and the load.
	/// </summary>
	static void FollowLink (string scene) {
		Host.Fader ();
		ChangeScenes link = Host.Add<ChangeScenes> ("Puerta");
		link.scene = scene;
		Host.Run (1.5f);
		link.ChangeScene ();
		Host.Run (1.5f);
	}

	[Fact]
	public void SceneLinkLoadsItsSceneThroughTheFader () {
		Host.Game ();
		FollowLink ("aula");
		Assert.Equal ("aula", Application.loadedLevelName);
	}

	[Fact]
	public void SceneLinkToASceneNotInTheBuildLoadsNothing () {
		Host.Game ();
		Application.LoadLevel ("rellano");
		// Sotano is not in the build, so the link leaves rellano loaded.
		FollowLink ("Sotano");
		Assert.Equal ("rellano", Application.loadedLevelName);
	}

	[Fact]
	public void FaderClearsAtStartThenFadesAndLoads () {
		Host.Game ();
		Transition fader = Host.Fader ();
		GUITexture texture = fader.GetComponent<GUITexture> ();
		// The overlay is 30 pixels wider than the screen.
		Assert.Equal (Screen.width + 30, texture.pixelInset.width);
		Host.Run (1.5f);
		Assert.False (texture.enabled);
		Assert.Equal (Color.clear, texture.color);
		fader.sceneToChange = "aseo";
		// 0.1 s after the request the texture is visible and Pre-Intro is still loaded. After one
		// more second aseo has loaded.
		fader.fadedNow = true;
		Host.Run (0.1f);
		Assert.True (texture.enabled);
		Assert.Equal ("Pre-Intro", Application.loadedLevelName);
		Host.Run (1f);
		Assert.Equal ("aseo", Application.loadedLevelName);
	}

	[Fact]
	public void FaderDropsARequestMadeWhileFadingIn () {
		Host.Game ();
		Transition fader = Host.Fader ();
		// At 0.5 s the fader is still clearing, so the request is cleared. Even after 3 s nothing
		// has loaded.
		Host.Run (0.5f);
		fader.sceneToChange = "aseo";
		fader.fadedNow = true;
		Host.Run (3f);
		Assert.False (fader.fadedNow);
		Assert.Equal ("Pre-Intro", Application.loadedLevelName);
	}

	[Fact]
	public void SpriteFaderFadesInThenOutToBlackAndBack () {
		Host.Game ();
		GameObject sprite = new GameObject ("Fade");
		SpriteRenderer renderer = sprite.AddComponent<SpriteRenderer> ();
		renderer.color = Color.black;
		BoxCollider2D collider = sprite.AddComponent<BoxCollider2D> ();
		// The collider starts disabled and is enabled once FadeOut has finished 3.5 s later.
		// Another 3.5 s brings the sprite back to near-zero alpha.
		collider.enabled = false;
		TestFade fade = sprite.AddComponent<TestFade> ();
		Host.Run (3.5f);
		Assert.False (fade.sceneStarting);
		fade.FadeOut ();
		Host.Run (3.5f);
		Assert.True (collider.enabled);
		Assert.True (fade.sceneStarting);
		Host.Run (3.5f);
		Assert.False (fade.sceneStarting);
		Assert.InRange (renderer.color.a, 0f, 0.01f);
	}

	[Fact]
	public void HintsScreenClosesBackToTheLastRoom () {
		Host.Game ();
		Application.LoadLevel ("hall");
		// VerPistas switches to pistas, and Cerrar goes back to hall, the scene loaded before it.
		Host.Add<BotonPistas> ("BotonPistas").gameObject.SendMessage ("VerPistas");
		Assert.Equal ("pistas", Application.loadedLevelName);
		Host.Add<CerrarPistas> ("Cerrar").gameObject.SendMessage ("Cerrar");
		Assert.Equal ("hall", Application.loadedLevelName);
	}
}
