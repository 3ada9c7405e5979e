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
		// Pale yellow tint, in the 0 to 1 components Color takes; alpha pulses as in blinkAlpha.
		zone.color= new Color(253f/255f,255f/255f,137f/255f,cantidadMov * Mathf.Cos(Time.time * speedAlpha) + center);
	}
}
