/*
 * Helpers that stand in for scene content in the tests: they build the objects a scene would hold,
 * wire buttons and advance frames at 60 per second. Game must come first in each test, because the
 * engine, tweens and PlayerPrefs are static and shared, which is also why the assembly turns off
 * parallel tests.
 */
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Does the engine's part for the tests: what a scene holds, frames and presses.</summary>
static class Host {
	/// <summary>A new run with no saved game: the first scene's GameController with the inventory.</summary>
	public static GameController Game () {
		// Clears objects, coroutines, tweens and time left by the previous test.
		Engine.Reset ();
		// Clears only the store in memory; PlayerPrefs.txt is not rewritten until something calls
		// Save.
		PlayerPrefs.DeleteAll ();
		GameObject game = new GameObject ("GameController");
		game.AddComponent<InventoryController> ();
		return game.AddComponent<GameController> ();
	}

	public static T Add<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	public static void Run (float seconds) {
		// Any positive time runs at least one frame, so Run(0.05f) is enough for each new
		// behaviour to get its Start.
		for (float t = 0; t < seconds; t += 1f / 60) Engine.Frame (1f / 60);
	}

	public static tk2dUIItem Button (GameObject button, GameObject target, string method) {
		tk2dUIItem item = button.AddComponent<tk2dUIItem> ();
		item.sendMessageTarget = target;
		item.SendMessageOnClickMethodName = method;
		return item;
	}

	public static Transition Fader () {
		GameObject fader = new GameObject ("Fader");
		fader.tag = "Fader";
		fader.AddComponent<GUITexture> ().color = Color.black;
		return fader.AddComponent<Transition> ();
	}

	/// <summary>
	/// The scroll starts hidden and closes 2 seconds after it is shown, the time the hint tests
	/// assert against.
	/// </summary>
	public static TextController Pergamino () {
		GameObject pergamino = new GameObject ("Pergamino");
		pergamino.tag = "Pergamino";
		pergamino.AddComponent<SpriteRenderer> ().enabled = false;
		TextController scroll = pergamino.AddComponent<TextController> ();
		scroll.hints = pergamino.AddComponent<TextMeshPro> ();
		scroll.TimeToClose = 2;
		return scroll;
	}
}
