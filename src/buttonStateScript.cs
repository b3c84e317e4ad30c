using UnityEngine;

public class buttonStateScript : MonoBehaviour {

	// Enables or disables the button on this object.
	public void buttonState(bool judge){
		GetComponent<UIButton>().controlIsEnabled = judge;
	}
}
