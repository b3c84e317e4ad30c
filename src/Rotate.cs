/*
 * Spins its object about the world up axis, through its own position, at 50 degrees per second
 * whatever the frame rate.
 */
using UnityEngine;
using System.Collections;

//Car rotation to display.
public class Rotate : MonoBehaviour {
		
	public int carNum;
	IEnumerator wait(){
		yield return new WaitForSeconds(.3f);
	}
    void Update()
    {
        //Rotation speed.
        gameObject.transform.RotateAround(transform.position, Vector3.up, 50 * Time.deltaTime);
    }
	
}
