/*
 * Hover grows the button by size on each axis. Mouse exit, or the static judge set elsewhere,
 * restores its Awake scale, and the first instance to update clears judge.
 */
using UnityEngine;

public class leftAndRightscaleScript : MonoBehaviour {
	public static bool judge = false;
	public Vector3 buttonScale;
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
