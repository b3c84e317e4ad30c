/*
 * On Awake, lays out each car's cube set, stepping colorCube.carNum per set, then shows
 * collected-block counts.
 */
using UnityEngine;

public class ColorCubeComposeScript : MonoBehaviour {

	public NewColorBoxMainScript colorCube;

	// Use this for initialization
	void Awake ()
	{

		for(int i=0;i!=NewColorBoxMainScript.cubeLen;i++){
			colorCube.Combination(colorCube.cubes[i]);
			colorCube.carNum++;

		}
		colorCube.displayColorNum();
	}

}
