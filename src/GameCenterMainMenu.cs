using UnityEngine;

public class GameCenterMainMenu : MonoBehaviour {

	// Use this for initialization 
	void Start () {		
		FlurryAndroid.logEvent("Enter Main Menu", false);
		
		if(Application.platform==RuntimePlatform.Android){
			FlurryAndroid.logEvent("Enter Main Menu", true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void ShowLeadBoard(){
	}
	
	
	void ShowAchievement(){
	}
}
