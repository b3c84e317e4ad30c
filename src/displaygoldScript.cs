using UnityEngine;

public class displaygoldScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		GetComponent<SpriteText>().Text = "X " + MainMenuUIDatabaseScript.getGoldNum().ToString();
	}
	
	// Update is called once per frame
	void Update () {

		if(gameObject.active)
			GetComponent<SpriteText>().Text = "X " + MainMenuUIDatabaseScript.getGoldNum().ToString();



		if (Input.GetKeyDown(KeyCode.C)){
			
			// Wipes all saved prefs; cached gold and unlocks stay until the next init.
			PlayerPrefs.DeleteAll();
		}
	}
}
