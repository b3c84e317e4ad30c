using UnityEngine;

public class WinScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	void Awake(){
		print("Win");
		print(MainGUIScript.surplusTime);
		print(MainGUIScript.allScore);	
	}
	// Update is called once per frame
	void Update () {
		
	}
}
