using UnityEngine;

// The title menu fades away (FadeInAlpha) and comes back (FadeOutAlpha).
public class MainMenuAlpha : MonoBehaviour {

	public static bool FadeInAlpha;
	public static bool FadeOutAlpha;
	public float fadeTime = 1f;
	float speed;

	void Update () {
		if(FadeInAlpha){
			speed = -1f / fadeTime;
			FadeInAlpha = false;
		}
		if(FadeOutAlpha){
			speed = 1f / fadeTime;
			FadeOutAlpha = false;
		}
		if(speed != 0)
			speed = Fade(renderer, speed);
	}

	/// <summary>
	/// Moves the renderer's alpha by speed this frame, hidden at 0. Returns 0 once it reaches 0 or 1.
	/// </summary>
	public static float Fade(Renderer r, float speed){
		Color c = r.material.color;
		float a = Mathf.Clamp01(c.a + speed * Time.deltaTime);
		r.material.color = new Color(c.r, c.g, c.b, a);
		r.enabled = a > 0;
		return (a == 0 || a == 1) ? 0 : speed;
	}
}
