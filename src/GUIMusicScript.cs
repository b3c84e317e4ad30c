using UnityEngine;

// The menu music; stops when a level is chosen.
public class GUIMusicScript : MonoBehaviour {

	public static bool GUIjudge;

	void Start () {
		GUIjudge = false;
		audio.Play();
	}

	void Update () {
		if(GUIjudge){
			audio.Stop();
			GUIjudge = false;
		}
	}
}
