/*
 * Drives the in-race UI: it lays out the HUD and touch controls from the UI camera's size,
 * switches between running, paused, passed and failed screens, and sends button input on to the
 * LevelManager found in the scene. Pause sets Time.timeScale to 0 and Resume sets it back to 1,
 * and the static currentStatus tracks which of the two is in effect. Pass works out scores and
 * stars and shows the first settlement part; SettleTimeShowUp, SettleGoldShowUp and
 * SettleScoreShowUp each show the part after it, so they depend on values Pass stored. Next and
 * Home leave through the "Transition" scene after setting its target.
 */
using UnityEngine;
using System.Collections;

public class GameUIManager : MonoBehaviour
{
    public enum status
    {
        run=0,
        pause=1,
    }

    /// <summary>
    /// Scale used for the control buttons on first- and second-generation iPads, and as the
    /// multiplier for their offsets from the screen edges.
    /// </summary>
    private const float iPadScaleFactor = 0.8f;

    public GameObject pauseIcon;
    public GameObject pauseMenu;
    public GameObject passMenu;
    public GameObject passSubMenu;
    public GameObject score;
    public GameObject timer;
    public GameObject gold;
    public GameObject[] starContents;
	
    public GameObject settlementTime;
    public GameObject settlementGold;
    public GameObject settlementScore;
	
    public SpriteText textTime;
    public SpriteText textTimeScore;
    public SpriteText textGoldNum;
    public SpriteText textGoldScore;
    public SpriteText textTotalScore;
	
    public SpriteText textCountdown;
    public UIStateToggleBtn audioToggle;
	
    public GameObject leftDirButton;
    public GameObject rightDirButton;
    public GameObject brakeButton;
    public GameObject driveButton;
    public GameObject leftControlCButton;
    public GameObject rightControlCButton;
    public GameObject brakeControlC1;
    public GameObject brakeControlC2;
	
    public UISlider sensitivity;
    public SpriteText controlTypeText;
    public SpriteText sensitivityText;
    public GameObject[] controlTypePic;
    public GameObject[] tiltPic;
	
    /// <summary>
    /// Static, so every instance shares it; Start resets it to run and Update reads it to choose
    /// what Escape does.
    /// </summary>
    private static int currentStatus;

    private LevelManager ptrLevelManager;
    /// <summary>
    /// Set only by UnLockLevel at the end of Pass; Next and Home read it to decide whether to move
    /// on to the following level.
    /// </summary>
    private bool canPlayNextLevel;
    private int timeScore;
    private int goldScore;
    private int totalScore;
    private int starNum = 0;
    private int glodCollectNum;
	
    /// <summary>
    /// Holds a ControlType value or 0; 0 is a separate case in UpdateControlUI that hides every
    /// control button.
    /// </summary>
    private int controlType;
	
    /// <summary>
    /// The Escape key does nothing unless this is true; Start clears it, so some other code has to
    /// set it during the level.
    /// </summary>
    public static bool PhysicalReturn = false;
    
    void Start()
    {
        currentStatus = (int)status.run;
		PhysicalReturn = false;
		
        GameObject lgo = GameObject.Find("LevelManager");
        if (lgo != null)
        {
            ptrLevelManager = lgo.GetComponent<LevelManager>();
        }
		
        // The orthographic size is half the view height, and the half-width follows from the
        // aspect ratio. With size 160 on a 960x640 screen, widthInCamera is 240, so the gold icon
        // sits at (-225, 149).
        float heightInCamera = GameObject.Find("UICamera").GetComponent<Camera>().orthographicSize;
        float widthInCamera = heightInCamera * Screen.width / Screen.height;
		
        //Adjust UI in game position
        gold.transform.localPosition = new Vector3(-widthInCamera + 15, heightInCamera - 11, 100.0f);
        score.transform.localPosition = new Vector3(-widthInCamera + 30, heightInCamera - 10, 90.0f);
        timer.transform.localPosition = new Vector3(0.0f, heightInCamera - 10, 90.0f);
        audioToggle.transform.localPosition = new Vector3(widthInCamera - 15, heightInCamera - 11, 100.0f);
        pauseIcon.transform.localPosition = new Vector3(widthInCamera - 15, heightInCamera - 11, 100.0f);
		
        //Adjust control button position
        float ipadScaleFactor = 1.0f;
        // Only these two device generations change size; on every other device the factor stays 1
        // and the offsets below are the plain pixel values.
        if(iPhoneSettings.generation == iPhoneGeneration.iPad1Gen || iPhoneSettings.generation == iPhoneGeneration.iPad2Gen)
        {
            ipadScaleFactor = iPadScaleFactor;
            Vector3 localScale = new Vector3(ipadScaleFactor, ipadScaleFactor, 1.0f);
            driveButton.transform.localScale = localScale;
            brakeButton.transform.localScale = localScale;
            leftDirButton.transform.localScale = localScale;
            rightDirButton.transform.localScale = localScale;
            leftControlCButton.transform.localScale = localScale;
            rightControlCButton.transform.localScale = localScale;
            brakeControlC1.transform.localScale = localScale;
            brakeControlC2.transform.localScale = localScale;
        }
        // Positions are measured from the screen corners, with offsets shrunk by the same factor.
        // With a factor of 0.8 the drive button is 25.6 in from the right and 72 up from the
        // bottom, rather than 32 and 90.
        driveButton.transform.localPosition = new Vector3(widthInCamera - 32 * ipadScaleFactor, -heightInCamera + 90 * ipadScaleFactor, 100.0f);
        brakeButton.transform.localPosition = new Vector3(widthInCamera - 32 * ipadScaleFactor, -heightInCamera + 32 * ipadScaleFactor, 100.0f);
        leftDirButton.transform.localPosition = new Vector3(-widthInCamera + 32 * ipadScaleFactor, -heightInCamera + 32 * ipadScaleFactor, 100.0f);
        rightDirButton.transform.localPosition = new Vector3(-widthInCamera + 90 * ipadScaleFactor, -heightInCamera + 32 * ipadScaleFactor, 100.0f);
        // The side control C buttons sit at vertical centre (y 0) when the factor is 1 and drop to
        // -20 when it is 0.8.
        leftControlCButton.transform.localPosition = new Vector3(-widthInCamera + 32 * ipadScaleFactor, -(1.0f-ipadScaleFactor)*100, 100.0f);
        rightControlCButton.transform.localPosition = new Vector3(widthInCamera - 32 * ipadScaleFactor, -(1.0f-ipadScaleFactor)*100, 100.0f);
        brakeControlC1.transform.localPosition = new Vector3(-widthInCamera + 32 * ipadScaleFactor, -heightInCamera + 32 * ipadScaleFactor, 100.0f);
        brakeControlC2.transform.localPosition = new Vector3(widthInCamera - 32 * ipadScaleFactor, -heightInCamera + 32 * ipadScaleFactor, 100.0f);
    }

    /// <summary>
    /// Puts the HUD back into its running layout with every menu hidden and the control buttons
    /// shown for the current controlType. It also stops any star animation still running from an
    /// earlier pass screen.
    /// </summary>
    public void Init()
    {
        pauseIcon.active = true;
        score.active = true;
        timer.active = true;
        gold.active = true;

        audioToggle.active = false;
        pauseMenu.SetActiveRecursively(false);
        passMenu.SetActiveRecursively(false);
        passSubMenu.SetActiveRecursively(false);

        UpdateControlUI(1);
		
        // Stopping by name only affects coroutines that were started by name, which is how
        // SettleScoreShowUp starts ShowNextStar.
        StopCoroutine ("ShowNextStar");
    }
	
    void Pause()
    {
        pauseMenu.SetActiveRecursively(true);
		
        pauseIcon.active = false;
        score.active = false;
        timer.active = false;
        gold.active = false;
        audioToggle.gameObject.active = true;
		// The toggle shows "On" only when the volume is exactly 1.0, which matches the two values
		// ToggleAudio writes.
		if (AudioListener.volume == 1.0f) {
			audioToggle.SetToggleState( "On" );
        } else {
			audioToggle.SetToggleState( "Off" );
        }
        Camera.main.GetComponent<BlurEffect>().enabled = true;
		
        // Mask 0 hides every control button while the pause menu is shown; Resume passes 1 to show
        // them again.
        UpdateControlUI(0);
        UpdateControlTypeInfo();
		
        // Freezing timeScale stops physics and time-based updates, but Update still runs, so
        // Escape keeps working while paused.
        Time.timeScale = 0.0f;
        currentStatus = (int) status.pause;
    }

    /// <summary>
    /// Fills the pause menu's control panel for the current controlType: the label, which
    /// sensitivity the slider edits (tilt for B, button for A and C) and that value from
    /// Controller. It shows the single matching picture and turns the tilt pictures on only for B.
    /// Any other value shows "Error" with no picture.
    /// </summary>
    private void UpdateControlTypeInfo()
    {
        foreach(GameObject picOfControl in controlTypePic)
        {
            picOfControl.active = false;
        }
		
        switch (controlType)
        {
            case (int)ControlType.A:
                controlTypeText.Text = "Control A";
                sensitivityText.Text = "button sensitivity";
                sensitivity.Value = Controller.GetButtonSensitivity();
                controlTypePic[0].active = true;
                break;
            case (int)ControlType.B:
                controlTypeText.Text = "Control B";
                sensitivityText.Text = "tilt sensitivity";
                sensitivity.Value = Controller.GetTiltSensitivity();
                controlTypePic[1].active = true;
                break;
            case (int)ControlType.C:
                controlTypeText.Text = "Control C";
                sensitivityText.Text = "button sensitivity";
                sensitivity.Value = Controller.GetButtonSensitivity();
                controlTypePic[2].active = true;
                break;
            default:
                controlTypeText.Text = "Error";
                break;
        }
		
        bool enableTiltPic;
        if (controlType == (int)ControlType.B)
        {
            enableTiltPic = true;
        }
        else
        {
            enableTiltPic = false;
        }
		
        foreach(GameObject picOfTilt in tiltPic)
        {
            picOfTilt.active = enableTiltPic;
        }
    }
	
    /// <summary>
    /// Undoes Pause: brings back the HUD and control buttons, hides the pause menu and audio
    /// toggle, turns off the blur and restarts time.
    /// </summary>
    void Resume()
    {
        pauseIcon.active = true;
        score.active = true;
        timer.active = true;
        gold.active = true;
        audioToggle.gameObject.active = false;
        pauseMenu.SetActiveRecursively(false);
        Camera.main.GetComponent<BlurEffect>().enabled = false;
		
        UpdateControlUI(1);
		
        Time.timeScale = 1.0f;
        currentStatus = (int) status.run;
    }

    void Retry()
    {
        starNum = 0;

        // The pause icon is hidden by Pause, Pass and Fail, so this restores the HUD and timeScale
        // before the level restarts from any of those screens.
        if (pauseIcon.active == false)
        {
            Resume();
        }
        ptrLevelManager.Retry();
    }

    void Restart()
    {
        starNum = 0;
        if (pauseIcon.active == false)
        {
            Resume();
        }
        ptrLevelManager.Restart();
    }

    /// <summary>
    /// Loads the following level when UnLockLevel allowed it, and otherwise returns to the main
    /// menu with flags set on UIPlusScript. Time is restarted first because the pass screen may
    /// have been reached from a paused state.
    /// </summary>
    void Next()
    {
        Time.timeScale = 1.0f;
        if (canPlayNextLevel == true)
        {
            Controller.SetCurSelectedLevel(Controller.GetCurSelectedLevel() + 1);
            // The scene index passed to Transition is the newly selected level plus 2; with level
            // 3 just selected it is 5.
            int level = Controller.GetCurSelectedLevel() + 2;
            Transition.SetNextScene(level);
            Application.LoadLevel("Transition");
        }
        else //switch to main menu
        {
            UIPlusScript.enterLevel = true;
            UIPlusScript.enterTitle = false;
            Transition.SetNextScene("newMenuMain");
            Application.LoadLevel("Transition");
        }
    }

    void Home()
    {
        //Activate Time
        Time.timeScale = 1.0f;
        // Moves the selection on even when going home, so the menu shows the level that has just
        // been unlocked.
        if (canPlayNextLevel == true)
        {
            Controller.SetCurSelectedLevel(Controller.GetCurSelectedLevel() + 1);
        }

        UIPlusScript.enterLevel = false;
        UIPlusScript.enterTitle = true;
        Transition.SetNextScene("newMenuMain");
        Application.LoadLevel("Transition");
    }
    /// <summary>
    /// Unlocks the next level only when at least one star was earned and the next index is still
    /// below Controller.levelNum. On the last level (selected index levelNum - 1), or with zero
    /// stars, canPlayNextLevel becomes false and Next goes to the menu.
    /// </summary>
    void UnLockLevel()
    {
        int requiredStarNum = 1;
        if (starNum >= requiredStarNum && Controller.GetCurSelectedLevel() + 1 < Controller.levelNum)
        {
            Controller.UnLockLevel();
            canPlayNextLevel = true;
        }
        else
        {
            canPlayNextLevel = false;
        }
    }

    /// <summary>
    /// Shows the results screen for a finished level. Collected gold is added to the saved total,
    /// and time and gold are turned into scores: timeReword 30 × timeWeight 10 = 300 plus 5 gold ×
    /// goldWeight 20 = 100 gives 400. Controller then converts the total into stars, and the
    /// level's score is saved only when it beats the stored one.
    /// </summary>
    public void Pass(int glodNum,int goldWeight,int timeReword,int timeWeight ,string timeText)
    {
        pauseIcon.active = false;
        score.active = false;
        timer.active = false;
        gold.active = false;
        pauseMenu.SetActiveRecursively(false);
        UpdateControlUI(0);
        passMenu.SetActiveRecursively(true);

        // Set all buttons to normal scale
        UIButton[] buttonFrames = passMenu.GetComponentsInChildren<UIButton>();
        // Each button on the pass menu is set back to scale 1, so none keeps a scale it was left
        // with.
        foreach(UIButton buttonFrame in buttonFrames)
        {
            buttonFrame.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        //Update Gold Num
        MainMenuUIDatabaseScript.setGoldNum(MainMenuUIDatabaseScript.getGoldNum() + glodNum);

        // Compute time score
        glodCollectNum = glodNum;
        timeScore = timeReword * timeWeight;
        goldScore = glodCollectNum * goldWeight;
        totalScore = timeScore + goldScore;

        // Compute star number
        int currLevel = Controller.GetCurSelectedLevel();
        starNum = Controller.GetLevelStar(currLevel, totalScore);

        // Settlement time part
        settlementTime.SetActiveRecursively (true);
        settlementTime.animation.Play();
        textTime.Text = timeText;
        textTimeScore.Text = "" + timeScore;

        // Save star number and score
        if (totalScore > Controller.GetLevelScore(currLevel))
        {
            Controller.SetLevelScore (totalScore);
            
            // The progress for achievement 6 is the sum of every level's best score divided by
            // 14000, clamped to 0..1 and given as a percent. A sum of 7000 reports 50. It is
            // recomputed only when a new best score is saved.
            if(Controller.IsAchievementComplete(6) == false)
            {
                int[] levelScores = Controller.GetLevelScore();
                if(levelScores != null)
                {
                    int sumScore = 0;
                    for(int i = 0; i < levelScores.Length; i++)
                    {
                        sumScore += levelScores[i];
                    }
                    
                    int pecentOfAchi = (int)(Mathf.Clamp01((float)sumScore/14000) * 100);
                    Controller.CompleteAchievement(6, pecentOfAchi);
                    Debug.Log("Achievement-Sky Racer " + pecentOfAchi);
                }
            }
        }

        // Unlock next level
        UnLockLevel ();
    }

    /// <summary>
    /// Shows the gold part of the settlement, using glodCollectNum and goldScore stored by Pass.
    /// </summary>
    public void SettleTimeShowUp()
    {
        settlementGold.SetActiveRecursively(true);
        settlementGold.animation.Play();
        textGoldNum.Text = "" + glodCollectNum;
        textGoldScore.Text = "" + goldScore;
    }

    /// <summary>
    /// Shows the total score part, using totalScore stored by Pass.
    /// </summary>
    public void SettleGoldShowUp()
    {
        settlementScore.SetActiveRecursively(true);
        settlementScore.animation.Play();
        textTotalScore.Text = "" + totalScore;
    }

    /// <summary>
    /// The first star is always shown here, whatever starNum is; the coroutine adds the others.
    /// </summary>
    public void SettleScoreShowUp()
    {
        starContents[0].active = true;
        StartCoroutine( "ShowNextStar" );
    }

    /// <summary>
    /// Shows the second and third stars half a second apart, and only as many as starNum allows.
    /// With 2 stars it waits 0.5 s and shows the second; with 1 or fewer it shows nothing more.
    /// WaitForSeconds runs on scaled time, so a timeScale of 0 would stall it.
    /// </summary>
    IEnumerator ShowNextStar()
    {
        if (starNum > 1)
        {
            yield return new WaitForSeconds (0.5f);
            starContents [1].active = true;
        }
        if (starNum > 2)
        {
            yield return new WaitForSeconds (0.5f);
            starContents [2].active = true;
        }
    }

    /// <summary>
    /// Hides the HUD and control buttons, then calls Retry at once. Because the pause icon is now
    /// inactive, Retry first calls Resume, which shows the HUD again.
    /// </summary>
    public void Fail()
    {
		print( "fail" );
		
        pauseIcon.active = false;
        score.active = false;
        timer.active = false;
        gold.active = false;
        pauseMenu.SetActiveRecursively(false);
		
        UpdateControlUI(0);

        Retry();
    }

    IEnumerator FailToRetry()
    {
        yield return new WaitForSeconds (2);
        Retry ();
    }

    /// <summary>
    /// Disables the pause button during the countdown; EndCountdown sets it back to normal.
    /// </summary>
    public void StartCountdown()
    {
        UIButton button = pauseIcon.GetComponent<UIButton>();
        button.SetControlState(UIButton.CONTROL_STATE.DISABLED);
    }

    public void EndCountdown()
    {
        UIButton button = pauseIcon.GetComponent<UIButton>();
        button.SetControlState(UIButton.CONTROL_STATE.NORMAL);
    }
		

	void ToggleAudio()
    {
        // Volume is only ever 0 or 1 here, and the choice is saved through
        // MainMenuUIDatabaseScript as 0 or 1.
        if ( AudioListener.volume == 1.0f ) //turn off
        {
            AudioListener.volume = 0.0f;
            MainMenuUIDatabaseScript.setAudioListener( 0 );
        }
        else
        {
            AudioListener.volume = 1.0f;
            MainMenuUIDatabaseScript.setAudioListener( 1 );
        }
    }

    public void SetGoldNum(string goldNum)
    {
        // The text is written to the SpriteText on the score object, not the gold object.
        SpriteText goldText = score.GetComponent<SpriteText>();
        goldText.Text = goldNum;
    }

    public void SetCountdown(string countdown)
    {
        textCountdown.Text = countdown;
    }

    /// <summary>
    /// Only stores the value; the buttons change on the next Init, Resume or Pause that calls
    /// UpdateControlUI.
    /// </summary>
    public void UpdateControlType(int value)
    {
        controlType = value;
    }

    /// <summary>
    /// Shows the buttons that belong to controlType when bit 0 of visualMask is set and hides all
    /// the others. Every button is first reset to NORMAL so that none stays in a pressed state
    /// after it is hidden or shown. Case 0 hides everything whatever the mask; an unknown type
    /// leaves visibility as it was.
    /// </summary>
    void UpdateControlUI(int visualMask)
    {
        leftDirButton.SendMessage("SetControlState", UIButton.CONTROL_STATE.NORMAL);
        rightDirButton.SendMessage("SetControlState", UIButton.CONTROL_STATE.NORMAL);
        driveButton.SendMessage("SetControlState", UIButton.CONTROL_STATE.NORMAL);
        brakeButton.SendMessage("SetControlState", UIButton.CONTROL_STATE.NORMAL);
        leftControlCButton.SendMessage("SetControlState", UIButton.CONTROL_STATE.NORMAL);
        rightControlCButton.SendMessage("SetControlState", UIButton.CONTROL_STATE.NORMAL);
        brakeControlC1.SendMessage("SetControlState", UIButton.CONTROL_STATE.NORMAL);
        brakeControlC2.SendMessage("SetControlState", UIButton.CONTROL_STATE.NORMAL);
		
        switch (controlType)
        {
            // Case 0 can sit beside the ControlType cases only because none of A, B or C equals 0;
            // duplicate case labels would not compile.
            case 0://no button
                leftDirButton.active = false;
                rightDirButton.active = false;
                driveButton.active = false;
                brakeButton.active = false;
                leftControlCButton.active = false;
                rightControlCButton.active = false;
                brakeControlC1.active = false;
                brakeControlC2.active = false;
                break;
            case (int)ControlType.A://left right drive brake
                leftDirButton.active = (1 & visualMask) == 1 ? true : false;
                rightDirButton.active = (1 & visualMask) == 1 ? true : false;
                driveButton.active = (1 & visualMask) == 1 ? true : false;
                brakeButton.active = (1 & visualMask) == 1 ? true : false;
                leftControlCButton.active = false;
                rightControlCButton.active = false;
                brakeControlC1.active = false;
                brakeControlC2.active = false;
                break;
            case (int)ControlType.B://drive brake tilt
                leftDirButton.active = false;
                rightDirButton.active = false;
                driveButton.active = (1 & visualMask) == 1 ? true : false;
                brakeButton.active = (1 & visualMask) == 1 ? true : false;
                leftControlCButton.active = false;
                rightControlCButton.active = false;
                brakeControlC1.active = false;
                brakeControlC2.active = false;
                break;
            case (int)ControlType.C://c
                leftDirButton.active = false;
                rightDirButton.active = false;
                driveButton.active = false;
                brakeButton.active = false;
                leftControlCButton.active = (1 & visualMask) == 1 ? true : false;
                rightControlCButton.active = (1 & visualMask) == 1 ? true : false;
                brakeControlC1.active = (1 & visualMask) == 1 ? true : false;
                brakeControlC2.active = (1 & visualMask) == 1 ? true : false;
                break;
            default:
                break;
        }
    }
	
    /// <summary>
    /// The slider value goes to both the LevelManager for the running level and Controller, which
    /// keeps it. Tilt sensitivity is chosen only for B; A, C and 0 all change button sensitivity.
    /// </summary>
    void AdjustSensitivity()
    {
        if ( controlType == (int)ControlType.B )
        {
            ptrLevelManager.AdjustTiltSensitivity( sensitivity.Value );
            Controller.AdjustTiltSensitivity( sensitivity.Value );
        }
        else
        {
            ptrLevelManager.AdjustButtonSensitivity( sensitivity.Value );
            Controller.AdjustButtonSensitivity( sensitivity.Value );
        }
    }

    void TurnLeft()
    {
        ptrLevelManager.TurnLeft();
    }
	
    void TurnRight()
    {
        ptrLevelManager.TurnRight();
    }
	
    void Drive()
    {
        ptrLevelManager.Drive();
    }

    void Brake()
    {
        ptrLevelManager.Brake();
    }
 
    /// <summary>
    /// Steps back through the control types and wraps from below A to C. The pause panel, the
    /// LevelManager and the stored setting are each updated, while the on-screen buttons change on
    /// the next UpdateControlUI.
    /// </summary>
    void PreControlType()
    {
        controlType--;
        if (controlType < (int)ControlType.A)
        {
            controlType = (int)ControlType.C;
        }
        UpdateControlTypeInfo ();
        ptrLevelManager.UpdateControlType( controlType );
        Controller.SetControlType( controlType );
    }

    /// <summary>
    /// Steps forward through the control types and wraps from above C back to A; it updates the
    /// same three places as PreControlType.
    /// </summary>
    void NextControlType()
    {
        controlType++;
        if (controlType > (int)ControlType.C)
        {
            controlType = (int)ControlType.A;
        }
        UpdateControlTypeInfo ();
        ptrLevelManager.UpdateControlType( controlType );
        Controller.SetControlType( controlType );
    }
	
	// Update is called once per frame
    void Update()
    {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("PhysicalReturn = " + PhysicalReturn);
			Debug.Log("currentStatus = " + currentStatus);
		}
		
		// While running, Escape pauses; while paused, it leaves for the main menu through Home.
		if(Input.GetKeyDown(KeyCode.Escape) && PhysicalReturn)
		{
			if (currentStatus == (int)status.run)
			{
				Pause();
			}
			else if (currentStatus == (int)status.pause)
			{
				Home();
			}
		}
	}
}
