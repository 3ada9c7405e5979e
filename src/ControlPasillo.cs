using UnityEngine;

/// <summary>
/// Corridor door: clears the black overlays once guide 2 has been closed.
/// </summary>
public class ControlPasillo : MonoBehaviour {
	GameController gc;
	public tk2dSprite[] negros;

	void Start () {
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController>();
		}
		if (gc.Guide2 == true) {
			QuitarNegros ();
		}
	}

	public void QuitarNegros () {
		foreach (tk2dSprite negro in negros) {
			negro.color = Color.clear;
		}
	}
}
