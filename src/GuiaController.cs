using UnityEngine;
using TMPro;

/// <summary>
/// Guide panel: one text and its background, shown and closed from any script.
/// </summary>
public class GuiaController : MonoBehaviour {
	static GuiaController _instance;
	public TextMeshPro texto;
	public SpriteRenderer panel;

	void Awake () {
		_instance = this;
	}

	public static void ShowGuide (string guia) {
		_instance.texto.text = guia;
		_instance.panel.enabled = true;
	}

	public static void CloseGuide () {
		_instance.texto.text = string.Empty;
		_instance.panel.enabled = false;
	}
}
