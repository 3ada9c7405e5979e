using UnityEngine;

/// <summary>
/// Varies a Light's intensity with Perlin noise between minIntensity and maxIntensity.
/// </summary>
public class Flicker : MonoBehaviour
{
	float random;
	public float minIntensity;
	public float maxIntensity;
	public float noise = 200;
	public float speed = 2;
	
	// Use this for initialization
	void Start ()
	{
		// Random X offset gives each light its own noise row, so lights do not flicker in sync.
		random=Random.Range (0.0f,noise);
	}
		
	// Update is called once per frame
	void Update ()
	{
		// Noise usually stays within 0 to 1; at speed 2, one second of play moves 2 units along
		// the row.
		float noiseP = Mathf.PerlinNoise(random,Time.time*speed);
		GetComponent<Light>().intensity= Mathf.Lerp (minIntensity,maxIntensity,noiseP);
	}
}
