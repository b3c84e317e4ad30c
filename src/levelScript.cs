/*
 * Runs the level-select panel. Start reads the selected level from Controller, clamps it to 0–11,
 * loads every level's lock state and best score, and fills the label and preview picture. While
 * UIPlusScript.currentStatus is "SelectLevel", Update redraws stars and best score every frame. It
 * switches the lock picture and the enter button by unlock state, and applies a new levelNumber
 * when another script sets judge. changeITween swaps the camera tween path for the chosen level.
 */
using UnityEngine;

public class levelScript : MonoBehaviour{
    public GameObject unlockpicture;
	public Material[] levelMaterial;
	public Material[] levelUnlockMaterial;
	public GameObject picture;
	private int[] levelNewUnlock;
	private int levelAmount;
	public GameObject[] gameRoad;
	private int levelNum;
    public iTweenEvent iTweenEvevtScript;
    public GameObject cameraGameObject;

    public static bool judge = false;
    public static int levelNumber = 0;
    public static bool gameOverJudge = false;
    public static bool enterJudge = false;
    public static bool staticJudge = true;
    public static bool[] levelunlockState;
    public Transform[] starOff;
    public Transform[] starOn;
    public SpriteText[] starScoreRequire;
    public SpriteText scoreMaxText;
    public Transform[] lockPicture;
    public SpriteText level;
    public levelStateScript levelState;
    /// <summary>
    /// Both arrays are static and sized from Controller.levelNum when the class loads; they are
    /// indexed by level index.
    /// </summary>
    private static int[] starMaxNum=new int[Controller.levelNum];
    private static int[] scoreMax=new int[Controller.levelNum];
    /// <summary>
    /// Scores needed for the second and third star, one entry per level; 12 entries match the clamp
    /// to index 11 in Start.
    /// </summary>
    public static int[] star2Require = new int[]{2250, 2200, 2200, 2150, 2200, 2200, 2200, 2200, 2300, 2200, 2200, 2250};
    public static int[] star3Require = new int[] { 2500, 2400, 2300, 2250, 2430, 2450, 2350, 2500, 2490, 2300, 2300, 2450 };
    void levelUnlock()
    {
        // A lock state of 1 means unlocked; any other value leaves the entry false.
        int[] lockState=Controller.GetLevelLockState();
        levelunlockState = new bool[lockState.Length];
        for (int ii = 0; ii < lockState.Length; ii++)
        {
            if (lockState[ii] == 1)
                levelunlockState[ii] = true;
            // Selection is moved to each level in turn, so after the loop Controller's selected
            // level is the last one; starDisplay sets it back to levelNumber.
            Controller.SetCurSelectedLevel(ii);
            scoreMax[ii] = Controller.GetLevelScore(ii);
            // -1 means the level has no recorded score, shown as 0.
            if (scoreMax[ii] == -1)
                scoreMax[ii] = 0;
        }
    }
    void Awake()
    {
        for (int ii = 0; ii != starOff.Length; ii++)
        {
            starOn[ii].active = false;
        }
    }
   

	// Use this for initialization
	void Start () {
        judge = false;
		levelNewUnlock=Controller.GetLevelLockState();

		if (levelNewUnlock==null) {
			levelAmount=0;
		}else{
			levelAmount=levelNewUnlock.Length;
		}
		levelNum=Controller.GetCurSelectedLevel();
        // -1 from Controller means nothing selected yet, so level 0 is used.
        if (levelNum == -1)
            levelNum = 0;
        if (levelNum > 11)
        {
            levelNum = 11;
        }
        levelNumber = levelNum;
        ButtonScript.levelNum = levelNum;
        levelUnlock();
        scoreMaxText.Text=""+scoreMax[levelNumber];
		picture.renderer.material=levelMaterial[levelNum];
        // Display is 1-based and zero-padded to two digits: index 4 shows "Level : 05", index 10
        // shows "Level : 11".
        int shownLevel=levelNumber + 1;
        if (shownLevel < 10)
            level.Text = "Level : 0" + shownLevel;
        else
            level.Text = "Level : " + shownLevel;
	}
    void starDisplay()
    {
        if (Controller.GetLevelScore(levelNum) == -1)
        {
            scoreMaxText.Text = "" + 0;
        }else
            scoreMaxText.Text = "" + scoreMax[levelNumber];
        for (int ii = 0; ii != starOff.Length; ii++)
        {
            starOff[ii].active = true;
            starOn[ii].active = false;
            
        }
        // GetLevelStar takes no level argument, so the selection is set to levelNumber first.
        Controller.SetCurSelectedLevel(levelNumber);
        starMaxNum[levelNumber] = Controller.GetLevelStar();
        int jj=0;
        // Lights the first min(stars earned, starOn.Length) stars, and only for an unlocked level.
        // With 2 stars earned and 3 star objects, stars 0 and 1 turn on and the tail loop turns
        // star 2 off.
        for (jj=0; (jj != starOn.Length) && (jj < starMaxNum[levelNumber]) && (levelunlockState[levelNumber]); jj++)
        {
            starOn[jj].active = true;
        }
        for (; jj != starOn.Length; jj++)
            starOn[jj].active = false;
        starScoreRequire[0].Text = "" + star2Require[levelNumber];
        starScoreRequire[1].Text = "" + star3Require[levelNumber];
    }
	// Update is called once per frame
	void Update () {
        if (UIPlusScript.currentStatus == "SelectLevel")
        {
            starDisplay();
        }
        // judge marks a just-changed selection: an unlocked level hides the lock picture and
        // enables entering, a locked one shows it and disables entering.
        if (levelunlockState[levelNumber] && UIPlusScript.currentStatus=="SelectLevel" && judge)
        {
            scoreMaxText.Text=""+scoreMax[levelNumber];
            unlockpicture.SetActiveRecursively(false);
            levelState.levelState(true);
        }
       else if(UIPlusScript.currentStatus == "SelectLevel" && judge)
        {
            scoreMaxText.text = "" + scoreMax[levelNumber];
            unlockpicture.SetActiveRecursively(true);
            levelState.levelState(false);
        }
        else if (!levelunlockState[levelNumber] && UIPlusScript.currentStatus == "SelectLevel") {
            levelState.levelState(false);
            unlockpicture.SetActiveRecursively(true);
        }
        // The lock picture is visible only on the level-select screen.
        if (UIPlusScript.currentStatus != "SelectLevel")
            unlockpicture.SetActiveRecursively(false);
        // Applies the new selection once, syncing levelNum and the preview picture, then clears
        // judge so this runs only once per change.
        if(judge){
            int shownLevel=levelNumber + 1;
            if(shownLevel<10)
                level.Text="Level : 0"+shownLevel;
            else
                level.Text = "Level : " + shownLevel;
			levelNum=levelNumber;
			judge=false;
			picture.renderer.material=levelMaterial[levelNumber];
		}
   }
	private void changeITween(){
		// Paths are named from 1, so level index 0 uses "New Path 1".
		iTweenEvevtScript.newPath = "New Path "+(levelNum+1);
		iTweenEvevtScript.Play();
	} 
	
}
