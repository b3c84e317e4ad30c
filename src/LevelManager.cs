/*
 * Runs one level. Start spawns the selected car at birthPoint, links the camera, UI and control
 * settings, starts the countdown and creates the audio sources. Retry either fully resets the
 * level, when CheckPoint.gobalIndex is 0, or respawns the car at the reached checkpoint. Restart
 * clears the checkpoints first and then calls Retry. Pass and Fail end a run and update
 * achievement progress through Controller and Data.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour {
	/// <summary>
	/// The gold and time weights go to GameUIManager.Pass along with the raw counts.
	/// </summary>
	const int goldWeight=5;
	const int timeWeight=10;
	/// <summary>
	/// Time score is maxTime minus the elapsed whole seconds, with a floor of zero.
	/// </summary>
	const int maxTime=300;

	public Transform[] carsPrefab;
	public Transform birthPoint;
	public Transform watchFireworkPosition;
	
	Transform car;
	Car ptrCar;
	Timer ptrTimer;
	GUIText ptrText;
	SmoothFollow ptrSmoothFollow;
	Skidmarks skidmarks;
	GameUIManager ptrGameUIManager;
	
	/// <summary>
	/// Gold count is set to zero only on a full retry, so gold kept through a checkpoint retry
	/// stays counted.
	/// </summary>
	int glodCollectNum;	
	
	public AudioClip[] bgSounds;
	public float[] bgSoundVolume;
	public AudioClip countdownSound;
	public AudioClip goSound;
	public AudioClip winSound;
	AudioSource[] bgAudios;
	AudioSource countdownAudio;
	AudioSource winAudio;
	
	/// <summary>
	/// True while Countdown runs; Retry is ignored during that time.
	/// </summary>
	bool countDowning;
	public ControlType controlType;

	GameObject wrongWay;

	void Start(){			
		/******************** Init All Data ********************/
		glodCollectNum=0;
		if(birthPoint!=null) birthPoint.renderer.enabled=false;			
		if(watchFireworkPosition!=null) watchFireworkPosition.renderer.enabled=false;
			
		/******************** Create the Car ********************/
		int index = Controller.GetCurSelectedCar();
		
		// The stored car index must be within carsPrefab.
		car=Instantiate(carsPrefab[index], birthPoint.position, birthPoint.rotation) as Transform;
		FlurryAndroid.logEvent("Use Car "+(index+1), false);
		ptrCar=car.GetComponent<Car>();
			

		/******************** Init Camera ********************/
		ptrSmoothFollow=Camera.main.GetComponent<SmoothFollow>();
		ptrSmoothFollow.Init(car);

		
		/******************** Init UI Manager ********************/
		ptrGameUIManager=GameObject.Find("UICamera").GetComponent<GameUIManager>();
		
		// In the editor the controlType set in the inspector is kept; in builds it and both
		// sensitivities come from Controller.
		if(!Application.isEditor){		
			controlType=(ControlType)Controller.GetControlType();			
			ptrCar.SetButtonSensitivity(Controller.GetButtonSensitivity());			
			ptrCar.SetTiltSensitivity(Controller.GetTiltSensitivity());
		}	

		ptrCar.SetupControlType((int)controlType);
		ptrGameUIManager.UpdateControlType((int)controlType);	
		
		ptrGameUIManager.Init();
		ptrGameUIManager.SetGoldNum(""+glodCollectNum);
		

		/******************** Start With The Timer ********************/
		GameObject timerObj=GameObject.FindWithTag("Timer");
		ptrTimer=timerObj.GetComponent<Timer>();
		// StartCoroutine runs Countdown only up to its first 0.1 s wait. countdownAudio is created
		// further down in Start, before the coroutine resumes and first plays a sound.
		StartCoroutine(Countdown());		
		
		/******************** Create Level Music ********************/
		bgAudios=new AudioSource[bgSounds.Length];		
		// bgSoundVolume needs at least as many entries as bgSounds.
		for(int i=0; i<bgSounds.Length;i++){
			bgAudios[i]=gameObject.AddComponent<AudioSource>();			
			bgAudios[i].loop=true;
			bgAudios[i].playOnAwake=true;
			bgAudios[i].clip=bgSounds[i];
			bgAudios[i].priority=1;
			bgAudios[i].volume=bgSoundVolume[i];

			bgAudios[i].Play();
		}
		
		/******************** Create Win Music ********************/
		winAudio=gameObject.AddComponent<AudioSource>();			
		winAudio.loop=false;
		winAudio.playOnAwake=false;
		winAudio.clip=winSound;
		winAudio.volume=1;
		
		
		/******************** Create Countdown Music ********************/
		countdownAudio=gameObject.AddComponent<AudioSource>();	
		
		wrongWay=GameObject.Find("wrongWay");
	}
	
	public void Retry(){
		// Retry does nothing during the countdown or while the game is paused with timeScale 0.
		if(countDowning || Time.timeScale==0)
			return;
						
		//Resume music
		for(int i=0; i<bgAudios.Length;i++){
			bgAudios[i].Play();
		}		
		winAudio.Stop();
		
		
		//Reset UI
		ptrCar.ResetWheel();
		ptrGameUIManager.Init();
				
		//Reset Skidmarks
		if(FindObjectOfType(typeof(Skidmarks))){				
			skidmarks=(Skidmarks)FindObjectOfType(typeof(Skidmarks));
			skidmarks.CleanUp();
		}
				
		//Reset Shooter
		Shooter[] shooters=FindObjectsOfType(typeof(Shooter)) as Shooter[];
		foreach(Shooter shooter in shooters)
			shooter.shooting=false;

		
		// An index of 0 means no checkpoint has been reached, so the whole level is reset.
		if(CheckPoint.gobalIndex==0){ //Retry from beginning
			/*** Reset Object ***/
			CrashedObject[] ptrObjects=FindObjectsOfType(typeof(CrashedObject)) as CrashedObject[];
			foreach(CrashedObject ptrObject in ptrObjects)
				ptrObject.ResetObject();
			
			RigidbodyWithAnim[] ptrRigibodyAnims=FindObjectsOfType(typeof(RigidbodyWithAnim)) as RigidbodyWithAnim[];
			foreach(RigidbodyWithAnim ptrRigibodyAnim in ptrRigibodyAnims)
				ptrRigibodyAnim.ResetObject();
			
			Balloon[] ptrBalloon=FindObjectsOfType(typeof(Balloon)) as Balloon[];
			foreach(Balloon ptr in ptrBalloon)
				ptr.ResetObject();
			
			
			/*** Reset Gold ***/
			glodCollectNum=0;	
			ptrGameUIManager.SetGoldNum(""+glodCollectNum);
			
			car.position=birthPoint.position;
			car.rotation=birthPoint.rotation;
			
			Gold[] ptrGoldAndTimes=FindObjectsOfType(typeof(Gold)) as Gold[];
			foreach(Gold ptrGoldAndTime in ptrGoldAndTimes)
				ptrGoldAndTime.ResetGold();
			
			/*** Restart Timer ***/
			ptrTimer.EndTiming();
			ptrTimer.ResetTime();			
			StartCoroutine(Countdown());
			
			if(wrongWay != null)
			wrongWay.GetComponent<WrongWayScript>().init();
			
		}
		else{ //Retry from checkpoints
			CheckPoint[] checkPoints=FindObjectsOfType(typeof(CheckPoint)) as CheckPoint[];				
			// If more than one checkpoint matches, the last match sets the position. If none
			// matches, the car stays where it is.
			foreach(CheckPoint ptrCheckPoint in checkPoints){
				if(ptrCheckPoint.GetIndex()==CheckPoint.gobalIndex){
					if(wrongWay != null)
					wrongWay.GetComponent<WrongWayScript>().initFromCheckPoint();
					
					car.position=ptrCheckPoint.transform.position;
					car.rotation=ptrCheckPoint.transform.rotation;
				}
			}
			// No countdown here, and the timer is not reset, so elapsed time carries on from the
			// failed attempt.
			StartCoroutine(BirthFromCheckPoint());
		}

		// The camera is re-initialised after the car has been moved in either branch.
		ptrSmoothFollow.Init(car);
		DeadZone.hasTrigger=false;
	}
	
	public void Restart(){
		/*** Restart From First Level ***/
		CheckPoint.gobalIndex=0;
		CheckPoint[] checkPoints=FindObjectsOfType(typeof(CheckPoint)) as CheckPoint[];				
		foreach(CheckPoint ptrCheckPoint in checkPoints)
			ptrCheckPoint.Init();		
		
		Retry();	
	}
	
	/// <summary>
	/// Timeline: physics is suspended on the car for 0.1 s. Then "3", "2" and "1" show one second
	/// apart. At about 3.1 s "Go" plays, input is enabled and the timer starts. At about 4.1 s the
	/// text clears and the CarDeadScript and PhysicalReturn flags are set.
	/// </summary>
	public IEnumerator Countdown(){
		countDowning=true;
		
		//Reset Car
		car.rigidbody.isKinematic=true;	
		yield return new WaitForSeconds(0.1f);
		car.rigidbody.isKinematic=false;
		
		ptrCar.EnableInput(false);
		
		ptrGameUIManager.StartCountdown();		
		ptrGameUIManager.SetCountdown("3");		
		countdownAudio.PlayOneShot(countdownSound);
		yield return new WaitForSeconds(1);
			
		ptrGameUIManager.SetCountdown("2");			
		countdownAudio.PlayOneShot(countdownSound);
		yield return new WaitForSeconds(1);
			
		ptrGameUIManager.SetCountdown("1");		
		countdownAudio.PlayOneShot(countdownSound);
		yield return new WaitForSeconds(1);		
			
		ptrGameUIManager.SetCountdown("Go");			
		countdownAudio.PlayOneShot(goSound);
		ptrCar.EnableInput(true);			
		ptrGameUIManager.EndCountdown();
			
		ptrTimer.StartTiming();
		yield return new WaitForSeconds(1);
		ptrGameUIManager.SetCountdown("");
		countDowning=false;
		CarDeadScript.destinationJudge=true;
		CarDeadScript.judge=true;
		GameUIManager.PhysicalReturn = true;
	}
	
	/// <summary>
	/// Respawn path for checkpoint retries. It uses the same 0.1 s kinematic pause as Countdown but
	/// restarts input-free timing straight away.
	/// </summary>
	IEnumerator BirthFromCheckPoint(){
		print ("BirthFromCheckPoint");
		//Reset Car		
		car.rigidbody.isKinematic=true;	
		yield return new WaitForSeconds(0.1f);
		car.rigidbody.isKinematic=false;
				
		ptrTimer.StartTiming();
		CarDeadScript.judge=true;
		CarDeadScript.destinationJudge=true;
	}
	
	/// <summary>
	/// Stops the music, halts the car, turns on the fireworks shooters and moves the camera to
	/// watch them, then reports the result.
	/// </summary>
	public void Pass(){
		/*** Stop Music ***/
		for(int i=0; i<bgAudios.Length;i++){
			bgAudios[i].Stop();
		}
		winAudio.Play();
		
		
		/*** Stop Car Moving ***/
		car.rigidbody.velocity=Vector3.zero;
		ptrCar.EnableInput(false);
		
		
		/*** Set Fireworks ***/
		Shooter[] shooters=FindObjectsOfType(typeof(Shooter)) as Shooter[];
		foreach(Shooter shooter in shooters)
			shooter.shooting=true;
		
		/*** Wins ***/
		ptrSmoothFollow.Pass(watchFireworkPosition.position);
	
		int time=ptrTimer.GetTime();
		// For example, 125 s gives a score of 175; 320 s gives -20, clamped to 0.
		int score=maxTime-time;
		
		if(score<0)
			score=0;
		
		// GetTimeText caps the shown time at "5:00.0" once the time passes 300 s.
		string timeText=ptrTimer.GetTimeText();
		
		ptrGameUIManager.Pass(glodCollectNum,goldWeight,score,timeWeight,timeText);
		
		/*** Get Achievements ***/
		if(Application.loadedLevelName=="Scene1" && !Controller.IsAchievementComplete(0)){			
			Debug.Log("Achievement-Gloden Alex");			
			Controller.CompleteAchievement(0,100);
		}
		
		if(Application.loadedLevelName=="Scene7" && !Controller.IsAchievementComplete(1)){			
			Debug.Log("Achievement-Run To Night");		
			Controller.CompleteAchievement(1,100);
		}
		
		// Star totals are summed over every stored level score whenever achievement 3 or 4 is
		// still incomplete.
		if(!Controller.IsAchievementComplete(3)||!Controller.IsAchievementComplete(4)){		
			int totalStar=0;		
			int[] scores=Controller.GetLevelScore();
			if(scores!=null){		
				for(int i=0;i<scores.Length;i++){
					int star=Controller.GetLevelStar(i,scores[i]);
					totalStar+=star;
				}
				
				/* 3 */
				int percent_3=(int)(Mathf.Clamp01(totalStar/(3*5.0f))*100);
				Controller.CompleteAchievement(3,percent_3);
				Debug.Log("Achievement-Star Power " +percent_3);
				
				/* 4 */
				int percent_4=(int)(Mathf.Clamp01((float)totalStar/(Controller.levelNum*3))*100);
				Controller.CompleteAchievement(4,percent_4);
				Debug.Log("Achievement-Shining Car "+percent_4);
			}
		}

		CarDeadScript.destinationJudge=false;
	}
	/// <summary>
	/// Stops the timer and shows the fail UI. The car is not reset here; that waits for Retry or
	/// Restart.
	/// </summary>
	public void Fail(){
		ptrTimer.EndTiming();
		ptrGameUIManager.Fail();
		
		/*** Get Achievements ***/
		if(!Controller.IsAchievementComplete(9)){		
			// The drop counter goes up only while achievement 9 is incomplete.
			Data.DropFromRoad();
			int totalDropNum=Data.GetDropFromRoad();
			
			// Progress counts against 20 drops: 5 drops gives 25 percent.
			int percent=(int)(Mathf.Clamp01(totalDropNum/20f)*100);
			Controller.CompleteAchievement(9,percent);
			Debug.Log("Achievement-Rookie Driver "+percent);
		}
		
	}

	
	public void GetGold(){
		glodCollectNum++;
		ptrGameUIManager.SetGoldNum(""+glodCollectNum);
	}
	
	void Update(){
		/*** Retry The Game ***/
		if(Input.GetKeyUp(KeyCode.R)){				
			// GetKeyUp makes R restart once per key release.
			Restart();				
		}
		if(Input.GetKey(KeyCode.LeftControl)||Input.GetKey(KeyCode.RightControl)){								
			if(Input.GetKeyDown(KeyCode.G)){				
				// Ctrl+G wipes every PlayerPrefs key, including saved progress and settings.
				PlayerPrefs.DeleteAll();
				print ("data cleared");
			}
		}
	}

	
	public void TurnLeft(){
		ptrCar.TurnLeft();	
	}
	
	public void TurnRight(){
		ptrCar.TurnRight();
	}
	
	public void Drive(){
		ptrCar.Drive();
	}
	
	public void Brake(){
		ptrCar.Brake();	
	}
	
	public void AdjustButtonSensitivity(float value){	
		ptrCar.SetButtonSensitivity(value);
	}
	
	public void AdjustTiltSensitivity(float value){
		ptrCar.SetTiltSensitivity(value);
	}	
	
	/// <summary>
	/// Unlike Start, this updates only the car and does not tell the UI about the new control type.
	/// </summary>
	public void UpdateControlType(int value){
		controlType=(ControlType)value;
		ptrCar.SetupControlType((int)controlType);
	}
	
	/// <summary>
	/// The analytics session is ended on both quit and pause.
	/// </summary>
	void OnApplicationQuit(){	
		Debug.Log("OnApplicationQuit");
		FlurryAndroid.onEndSession();
	}
	
	private void OnApplicationPause() {
		FlurryAndroid.onEndSession();
	}
}
