using UnityEngine;

/// <summary>
/// Screen fader that clears on scene start and, when fadedNow is set, darkens and loads
/// sceneToChange.
/// </summary>
public class Transition : MonoBehaviour {
	public bool faded = false;
	public string sceneToChange;
	public float fadeSpeed = 1.5f;
	public bool sceneStarting = true;
	public bool fadedNow = true;

	void Awake()
	{
		// The GUITexture is 30 pixels larger than the screen so it covers the edges completely.
		GetComponent <GUITexture>().pixelInset = new Rect(0f, 0f, Screen.width + 30, Screen.height + 30);
	}

	void Update()
	{
		if (sceneStarting)
			StartScene();
		if(fadedNow)
			EndScene();
	}

	void FadeToClear()
	{
		// Lerp the colour of the texture between itself and transparent.
		GetComponent <GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color,  Color.clear, fadeSpeed * Time.deltaTime);
	}

	void FadeToBlack()
	{
		// Lerp the colour of the texture between itself and black.
		GetComponent <GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.black, fadeSpeed * Time.deltaTime);
	}


	void StartScene()
	{
		// Fade the texture to clear.
		FadeToClear();
		
		// If the texture is almost clear...
		if(GetComponent <GUITexture>().color.a <= 0.15f)
		{
			// ... set the colour to clear and disable the GUITexture.
			GetComponent <GUITexture>().color = Color.clear;
			GetComponent <GUITexture>().enabled = false;
			
			// This is no longer the first scene load.
			sceneStarting = false;
		}
		// While fading in, fadedNow is forced off so a fade-out request made during fade-in is
		// dropped.
		if (sceneStarting){
			fadedNow = false;
			faded = false;
		}
	}


	public void EndScene()
	{
		// Make sure the texture is enabled.
		GetComponent <GUITexture>().enabled = true;
		
		// Start fading towards black.
		FadeToBlack();
		
		// If the screen is almost black...
		if(GetComponent <GUITexture>().color.a >= 0.75f)
			Application.LoadLevel(sceneToChange);
		
	}
	
}
