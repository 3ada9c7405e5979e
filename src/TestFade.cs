using UnityEngine;

/// <summary>
/// Sprite-based fader. Lerping by a fixed fraction each frame slows down as it nears the target, so
/// the alpha gets very close to 0 or 1 over time.
/// </summary>
public class TestFade : MonoBehaviour {
	public bool faded = false;
	public bool ahora;
	public float fadeSpeed = 1.5f;
	public bool sceneStarting = true;
	public bool fadedNow = true;

	void Awake()
	{

	}

	void Update()
	{
		// Both phases may run in the same frame; StartScene clears fadedNow while the scene is
		// still starting.
		if (sceneStarting)
		StartScene();
		if(fadedNow)
		EndScene();
	}

	void FadeToClear()
	{
		// Lerp the colour of the texture between itself and transparent.
		gameObject.GetComponent<SpriteRenderer> ().color = Color.Lerp(gameObject.GetComponent<SpriteRenderer>().color,  Color.clear, fadeSpeed * Time.deltaTime);
	}

	void FadeToBlack()
	{
		// Lerp the colour of the texture between itself and black.
		gameObject.GetComponent<SpriteRenderer> ().color = Color.Lerp(gameObject.GetComponent<SpriteRenderer>().color, Color.black, fadeSpeed * Time.deltaTime);
	}


	void StartScene()
	{
		// Fade the texture to clear.
		FadeToClear();
		
		// If the texture is almost clear...
		if(gameObject.GetComponent<SpriteRenderer>().color.a <= 0.01f)
		{
			// This is no longer the first scene load.
			sceneStarting = false;
		}
		if (sceneStarting){
			fadedNow = false;
			faded = false;
		}
	}


	public void EndScene()
	{
		// Make sure the texture is enabled.
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
		
		// Start fading towards black.
		FadeToBlack();
		
		// If the screen is almost black...
		if(gameObject.GetComponent<SpriteRenderer>().color.a >= 0.99f)
		{
			gameObject.GetComponent<BoxCollider2D> ().enabled = true;
			FadeIn ();
		
		}
		
	}
	
	void FadeIn()
	{
		sceneStarting = true;
	}

	public void FadeOut()
	{
		fadedNow = true;
	}
}
