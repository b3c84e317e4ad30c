using UnityEngine;

public class MenuMainScript : MonoBehaviour {
	public iTweenEvent iTweenEvevtScript;
	// Use this for initialization
	void Start () {
	}
	void Awake(){
		//Set the path.
		iTweenEvevtScript.newPath = "RC Car Path";
		iTweenEvevtScript.Play();
	}
	// Update is called once per frame
	void Update () {
		
	}
}
