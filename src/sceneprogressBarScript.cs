/*
 * Copies the streaming progress of newMenuMain, from 0 to 1, into the progress bar each frame and
 * loads that scene once it is fully streamed.
 */
using UnityEngine;

public class sceneprogressBarScript : MonoBehaviour {


	public UIProgressBar scene0;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if(Application.GetStreamProgressForLevel("newMenuMain")==1){
			
			scene0.Value = Application.GetStreamProgressForLevel("newMenuMain");
			Application.LoadLevel("newMenuMain");
		}
		else if (Application.GetStreamProgressForLevel ("newMenuMain") < 1) {
			
			scene0.Value = Application.GetStreamProgressForLevel ("newMenuMain");
		}
		
	}
}
