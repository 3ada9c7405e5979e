using UnityEngine;

public class touchzone : MonoBehaviour {
	private tk2dSprite zone;
	public float cantidadMov = 1f;
	public float speedAlpha = 2f;
	public float center = 1f;
	
	// Use this for initialization
	void Start () {
		zone = this.gameObject.GetComponent<tk2dSprite>();
	}
	
	void FixedUpdate () {
		// Color takes 0 to 1 components, so these values over 1 make the tint white; alpha pulses
		// as in blinkAlpha.
		zone.color= new Color(253f,255f,137f,cantidadMov * Mathf.Cos(Time.time * speedAlpha) + center);
	}
}
