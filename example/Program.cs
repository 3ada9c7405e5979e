// Does the engine's part: creates what each scene would hold, runs frames and presses buttons.
// The saved game is PlayerPrefs.txt in the working folder, so each run goes on from the last.
using System;
using TMPro;
using UnityEngine;

class Program {
	static void Main () {
		// Pre-Intro: the saved game, kept across loads.
		GameObject game = new GameObject ("GameController");
		game.AddComponent<GameController> ();
		game.AddComponent<InventoryController> ();

		Application.LoadLevel ("Menu");
		GameObject menu = new GameObject ("Menu");
		TextMeshPro label = menu.AddComponent<TextMeshPro> ();
		menu.AddComponent<ControlMenu> ().textBotonStart = label;
		tk2dUIItem start = Button (new GameObject ("BotonStart"), menu, "ButtonStart");
		Run (0.1f);
		Console.WriteLine ("Menu: " + label.text);

		start.SimulateClick ();
		Console.WriteLine ("Start loads " + Application.loadedLevelName);
		if (Application.loadedLevelName == "Intro1") {
			Application.LoadLevel ("pasillo2");
		}

		// A room: the fader and the back button.
		GameObject fader = new GameObject ("Fader");
		fader.tag = "Fader";
		fader.AddComponent<GUITexture> ().color = Color.black;
		fader.AddComponent<Transition> ();
		GameObject back = new GameObject ("BackButton");
		back.AddComponent<SpriteRenderer> ();
		back.AddComponent<AudioSource> ();
		back.AddComponent<BackButtonControl> ();
		tk2dUIItem backItem = Button (back, back, "BackButton");
		string room = Application.loadedLevelName;
		Run (2f);
		Console.WriteLine ("In " + room + ", back pressed");
		backItem.SimulateClick ();
		Run (3f);
		Console.WriteLine ("Now in " + Application.loadedLevelName);
	}

	static tk2dUIItem Button (GameObject button, GameObject target, string method) {
		tk2dUIItem item = button.AddComponent<tk2dUIItem> ();
		item.sendMessageTarget = target;
		item.SendMessageOnClickMethodName = method;
		return item;
	}

	static void Run (float seconds) {
		for (float t = 0; t < seconds; t += 1f / 60) Engine.Frame (1f / 60);
	}
}
