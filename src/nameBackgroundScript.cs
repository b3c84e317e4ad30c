/*
 * Raises the object at 100 units per second until it reaches end's height, then waits two seconds
 * and loads the Transition scene toward newMenuMain.
 */
using UnityEngine;
using System.Collections;

public class nameBackgroundScript : MonoBehaviour {

	public Transform end;
	float speed =100f;

	// Use this for initialization
	void Start () {
	
	}

	IEnumerator jump(){

		yield return new WaitForSeconds (2);

		UIPlusScript.enterTitle = true;
		UIPlusScript.enterLevel = false;

		Transition.SetNextScene ("newMenuMain");
		Application.LoadLevel ("Transition");
		
	}


	// Update is called once per frame
	void Update () {
		if (transform.position.y < end.position.y) {

				transform.position = new Vector3 (transform.position.x, (transform.position.y + speed * Time.deltaTime), transform.position.z);

		}
		else {
			StartCoroutine (jump ());
			// Disabling stops Update from starting jump again; the running coroutine continues.
			enabled = false;
		}

	}
}
