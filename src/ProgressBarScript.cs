/*
 * While the level named in the static scene is still streaming, sets the UI status to Loading,
 * hides the level-select objects and copies the stream progress into the bar; once progress
 * reaches 1, it loads that level.
 */
using UnityEngine;

//Control the progress bar when "SelectLevel"
public class ProgressBarScript : MonoBehaviour {
	public static bool judge;
	public static string scene = null;
	public Transform progressBar;
	public GameObject[] selectLevel;  
	private Material progressBarMaterial;  
    private int i=0;
    public UIProgressBar game;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        if (scene != null && Application.GetStreamProgressForLevel(scene) < 1) {
            UIPlusScript.currentStatus = "Loading";
            // i is never reset, so the selectLevel objects are hidden only on the first loading
            // frame.
            while (i != selectLevel.Length) {
                selectLevel[i].SetActiveRecursively(false);
                i++;
            }
			game.Value=Application.GetStreamProgressForLevel(scene);
		}  
        else if(Application.GetStreamProgressForLevel(scene)==1)
            Application.LoadLevel(scene);
	}
}
