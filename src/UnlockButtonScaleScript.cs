/*
 * Enlarges the unlock button by size per axis on hover when judge is set, and unlockCarScript sets
 * judge when gold suffices. The button returns to its Awake scale on exit.
 */
using UnityEngine;

public class UnlockButtonScaleScript : MonoBehaviour {
	public static Vector3 buttonScale;

	public float size=0.4f;

	public bool judge = true;
	// Use this for initialization
	void Awake ()
	{
		buttonScale = transform.localScale;

	}

	
	void OnMouseEnter ()
	{
		if (judge) {
						transform.localScale = new Vector3 (buttonScale.x + size, buttonScale.y + size, buttonScale.z + size);
				}
	}
	
	void OnMouseExit ()
	{
		transform.localScale = buttonScale;
	}
}
