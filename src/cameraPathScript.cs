/*
 * Moves the menu camera along the iTween path "1" and back by polling static flags set from the
 * menu buttons. judge plays the path forward through the iTweenEvent. str == "Back" restores the
 * start rotation and follows the reversed path over 0.8 s, and rotateJudge starts the wordR
 * rotation. With enterLevel set, Start puts the camera at the path's end, looking at
 * SelectCarLookAt.
 */
using UnityEngine;

public class cameraPathScript : MonoBehaviour {

	public iTweenEvent iTweenEvevtScript;
	public static bool judge;
	public static Vector3[] endPath;
	public static bool rotateJudge ;

	public wordRotate wordR;
	static public string str = string .Empty;

	private Quaternion start;
	public static Quaternion cameraRotaion;
	public static Vector3 cameraPoint;
	public static bool enterLevel;
	public GameObject screen;

	// Use this for initialization
	void Start () {
		endPath = iTweenPath.GetPathReversed("1");
		
		start = gameObject.transform.rotation;

		if(enterLevel){

			gameObject.transform.position = endPath[0];
			iTween.LookTo(gameObject ,iTween.Hash("looktarget" , GameObject.Find("SelectCarLookAt").transform.position ,"time" ,1 ));

		}

	}
	
	// Update is called once per frame
	void Update () {
		if(judge){

			iTweenEvent.complete = "play";
			iTweenEvevtScript.newPath = "1";
			iTweenEvevtScript.Play();
			judge = false;
		}
		else if(str == "Back")
		{
			gameObject.transform.rotation = start;
			iTween.MoveTo(gameObject , iTween.Hash ("path" ,endPath ,"easetype" ,"linear", "time" ,0.8));
			UIPlusScript.num = 3;
			str = string.Empty;
		}
          
		if(rotateJudge){
			rotateJudge = false;
			wordR.StartRotate();

		}
 
		
	}
}
