// Stand-in for the 2D Toolkit (tk2d) plug-in: the sprite, text mesh and UI button members the game
// calls. A press is SimulateClick, which the host calls where a player would tap.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Color color = Color.white;
	public string spriteName;

	/// <summary>Shows the sprite of that name from the sprite's collection.</summary>
	public void SetSprite (string name) { spriteName = name; }
}

public class tk2dTextMesh : MonoBehaviour {
	public string text;
	public Color color = Color.white;
	public Color color2 = Color.white;
}

public class tk2dUIItem : MonoBehaviour {
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName;

	/// <summary>Sends the set message, with this item, to the set target; nothing while disabled.</summary>
	public void SimulateClick () {
		if (enabled) sendMessageTarget.SendMessage (SendMessageOnClickMethodName, this);
	}
}
