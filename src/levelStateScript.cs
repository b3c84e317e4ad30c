using UnityEngine;

public class levelStateScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Enables or disables the first child UIButton; does nothing when none exists.
	/// </summary>
	public void levelState(bool judge){

		if(transform.GetComponentInChildren<UIButton>()!=null)
			transform.GetComponentInChildren<UIButton>().controlIsEnabled = judge;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
