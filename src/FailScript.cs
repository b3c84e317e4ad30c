using UnityEngine;

public class FailScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Only logs "Fail" when loaded; nothing else runs.
	/// </summary>
	void Awake () {
		print("Fail");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
