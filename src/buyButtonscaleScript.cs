/*
 * Hover grows the buy button by size on each axis. Mouse exit, or the static judge set when a car
 * is unlocked, restores its Awake scale.
 */
using UnityEngine;

public class buyButtonscaleScript : MonoBehaviour {
	public static bool judge = false;
	private Vector3 buttonScale;
	public float size=0.4f;

	void Awake ()
	{
		buttonScale = transform.localScale;

	}
	void Update(){
		if(judge){
			transform.localScale = buttonScale;
			judge = false;
		}
	}

	void OnMouseEnter ()
	{
		transform.localScale = new Vector3 (buttonScale.x + size , buttonScale.y + size , buttonScale.z + size);
	}
	
	void OnMouseExit ()
	{
		transform.localScale = buttonScale;
	}
}
