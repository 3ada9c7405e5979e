using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The items the player carries, by name.
/// </summary>
public class InventoryController : MonoBehaviour {
	public static InventoryController _instance;
	public List<string> items = new List<string> ();

	void Awake () {
		_instance = this;
	}

	public void AddItems (GameObject item) {
		items.Add (item.name);
	}
}
