using UnityEngine;

// Fades its object away when the game starts (FadeInAlpha).
public class MainMenuFadeScript : MonoBehaviour {

	public static bool FadeInAlpha;
	public float fadeTime = 1f;
	float speed;

	void Update () {
		if(FadeInAlpha){
			speed = -1f / fadeTime;
			FadeInAlpha = false;
		}
		if(speed != 0)
			speed = MainMenuAlpha.Fade(renderer, speed);
	}
}
