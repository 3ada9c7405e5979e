using UnityEngine;

public class blinkAlpha : MonoBehaviour {
	private tk2dSprite cuchillo;
	public float cantidadMov = 1f;
	public float speedAlpha = 2f;
	public float center = 1f;
	
	// Use this for initialization
	void Start () {
		cuchillo = this.gameObject.GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha swings between center minus and plus cantidadMov; with the defaults, 0 to 2, so it
		// holds opaque for part of each cycle.
		cuchillo.color= new Color(1f,1f,1f,cantidadMov * Mathf.Cos(Time.time * speedAlpha) + center);
	}
}
