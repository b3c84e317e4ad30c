/*
 * Records the object's starting pose in Start so that ResetObject can put it back there.
 */
using UnityEngine;

public class Balloon : MonoBehaviour {

	Vector3 originPos;
	Quaternion originRotate;
	
	// Use this for initialization
	void Start () {
		originPos=transform.position;
		originRotate=transform.rotation;
	}
	
	public void ResetObject(){
		transform.position=originPos;
		transform.rotation=originRotate;
	}
}
