using UnityEngine;

// Names the scene that the "Transition" scene loads next.
public static class Transition {

	public static void SetNextScene(string name){
		ProgressBarScript.scene = name;
	}

	// Build indexes 2..13 hold Scene1..Scene12.
	public static void SetNextScene(int buildIndex){
		SetNextScene("Scene" + (buildIndex - 1));
	}
}
