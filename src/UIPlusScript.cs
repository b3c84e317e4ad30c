using UnityEngine;

// The menu's shared state. Shows the title, or level selection when coming back from a level;
// car selection shows the current car when it first opens.
public class UIPlusScript : MonoBehaviour {

	public static string currentStatus = "SelectPlay";
	public static int num;
	public static int carNum;
	public static bool enter;
	public static bool audioJudge = true;
	public static bool playJudge;
	public static bool enterLevel;
	public static bool enterTitle;

	public GameObject camera;
	public GameObject screen;

	void Awake () {
		cameraPathScript.enterLevel = enterLevel;
	}

	void Start () {
		SelectCarScript.startSelectCar = true;
		if(enterLevel){
			currentStatus = "SelectLevel";
			num = 2;
			iTween.LookTo(camera, iTween.Hash("looktarget", screen.transform.position, "time", 1));
		}
		else{
			currentStatus = "SelectPlay";
			playJudge = true;
			cameraPathScript.rotateJudge = true;
			buttonShakeScript.moveJudge = true;
		}
	}
}
