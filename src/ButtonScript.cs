/*
 * Handles the main menu's button callbacks for the start screen, car select, level select, car
 * unlocking and the sound toggle. Most handlers work by writing static flags and indices on other
 * scripts, which those scripts read in their own Update. The static carNum and levelNum keep the
 * selection across scene loads. OK steps forward a screen and Back turns the camera back. OK on a
 * level loads the Transition scene with that level's scene queued.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public static int carNum = 0;
	public static int levelNum = 0;
	int maxLevel = 12;
	int maxCar = 5;
	public bool startJudge = true;

	public GameObject camera;
	public GameObject startButton;
	public GameObject screen;
	public AudioSource menu_perss;
	public UIButton uiButton;
	public GameObject progressBar;
	public Material[] audio;
	public Transform audioButton;


	/// <summary>
	/// Gold price by car index, with car 0 free, and its five entries match maxCar. The same table
	/// is repeated in displayNeedToGoldScript and unlockCarScript, so a price must be changed in
	/// all three.
	/// </summary>
	int[] unlockCarNeedTogoldNum = {0,15,30,60,100};
	int audioClick = 1;

	void Start(){
		
		 // Restores the saved volume, 0 or 1, and shows the matching button material: audio[0] for
		 // muted, audio[1] for sound on.
		 AudioListener.volume = MainMenuUIDatabaseScript.getAudioListener (); 

		if( AudioListener.volume == 0){
			audioButton.renderer.material = audio[0];
			audioClick = 2;
		}
		else{
			audioButton.renderer.material = audio[1];
			audioClick = 1;
		}

	if(AudioListener.volume == 0 && UIPlusScript.enter){

			UIPlusScript.audioJudge = false;
			audioButton.renderer.material = audio[0];
			audioClick = 2;
    } 
	else if(UIPlusScript.enter){
			AudioListener.volume = 1f;
			UIPlusScript.audioJudge = true;
			audioButton.renderer.material = audio[1];
			audioClick = 1;		 
			}
	}
		

	//============================================new Level Button===========
	void clickLevelButton(int num,string str){

		if(str == "OK"){
			GUIMusicScript.GUIjudge =true;
			Controller.SetCurSelectedLevel(num);
				if(str == "OK"){
					// Levels are zero-based but scenes are numbered from 1: levelNum 0 loads
					// Scene1 and levelNum 11 loads Scene12.
					string levelName = "Scene" + (num + 1); 
					FlurryAndroid.logEvent("Play Level "+(num+1),false);
					Transition.SetNextScene(levelName); 
					Application.LoadLevel("Transition");
					iTweenPath.paths.Clear();
					cameraPathScript.enterLevel = true;
					UIPlusScript.enter = true;
					levelScript.enterJudge = true;
					
				}


		}


		if(str == "Back"){

					iTween.LookTo(camera , iTween.Hash( "looktarget",GameObject.Find("SelectCarLookAt").transform.position ,"time" , 1));
					UIPlusScript.num = 1;
					UIPlusScript.currentStatus = "SelectCar";
		}

	}
	public void clickOkButtonInLevel(){
		menu_perss.Play();
		clickLevelButton(levelNum,"OK");
   	}

	public void clickBackButtonInLevel(){
		menu_perss.Play();
		clickLevelButton(-1,"Back");
   	}


	public void clickRightButtonInLevel(){
		levelNum++;
		if(levelNum == maxLevel)
			levelNum = 0;

		levelScript.levelNumber = levelNum;

		levelScript.judge = true;
	}

	public void clickLeftButtonInLevel(){
		levelNum--;
		if(levelNum < 0)
			levelNum = maxLevel-1;

		levelScript.levelNumber = levelNum;
		
		levelScript.judge = true;
	}

	//============================================new Car Button===========

	void clickCarButton(int num,string str){

			Debug.Log ("carNum = "+num);
				// Only an unlocked car is selected and lets OK advance to level select. Back
				// passes -1, which skips this block.
				if(num!=-1 && MainMenuUIDatabaseScript.getCarUnlockStatus(num)){
					Debug.Log (MainMenuUIDatabaseScript.getCarUnlockStatus(num));
					Controller.SetCurSelectedCar(num);
						
					
						if(str == "OK"){
							
							iTween.LookTo(camera , iTween.Hash( "looktarget" ,screen.transform.position ,"time" , 1));
							UIPlusScript.num = 2;
							UIPlusScript.currentStatus = "SelectLevel";
						}
				}


		if(str == "Back"){

			// cameraPathScript's Update sees str == "Back" and moves the camera back along its
			// reversed path.
			buttonShakeScript.moveJudge = true;

			iTween.Stop(camera);
			cameraPathScript.str = str;
			UIPlusScript.currentStatus = "SelectPlay";
		}

		
	}

	public void clickLeftButtonInCar(){
		// t = 11 makes buyButtonShakeScript.Update snap the buy button to its start position.
		// Either moving or t ≥ 10 keeps MoveFromTo from starting a new shake, and stopShake =
		// false ends any shake loop in progress.
		buyButtonShakeScript.t = 11;
		buyButtonShakeScript.moving = true;
		buyButtonShakeScript.stopShake = false;
		// Wraps 0 → 4 with maxCar 5, then copies the index to every script that holds its own. A
		// new copy must be added both here and in clickRightButtonInCar.
		carNum--;
		if(carNum < 0)
			carNum = maxCar-1;

		selectCar.carNum = carNum;
		UIPlusScript.carNum = carNum;
		SelectCarScript.carNumber = carNum;
		ColorBoxColliderScript.carNum = carNum;
		NewColorBoxMainScript.currentCarNum = carNum;
		SelectCarScript.judge = true;
	}

	public void clickRightButtonInCar(){
		buyButtonShakeScript.t = 11;
		buyButtonShakeScript.moving = true;
		buyButtonShakeScript.stopShake = false;
		carNum++;
		if(carNum == maxCar)
			carNum = 0;
		SelectCarScript.carNumber = carNum;
		selectCar.carNum = carNum;
		UIPlusScript.carNum = carNum;
		ColorBoxColliderScript.carNum = carNum;
		NewColorBoxMainScript.currentCarNum = carNum;
		SelectCarScript.judge = true;
	}
	
	public void clickOkButtonInCar(){
		menu_perss.Play();
			
			clickCarButton(carNum,"OK");
	}
	
	public void clickBackButtonInCar(){
		Debug.Log("clickBackButtonInCar");
		menu_perss.Play();
		MainMenuAlpha.FadeOutAlpha = true;
		TitleMoveScript.Outjudge = true;
		clickCarButton(-1,"Back");
		
	}

	public void UnlockCarButton(){
		menu_perss.Play();
		// Marks the car unlocked, saves it and deducts its price from the saved gold; for example,
		// buying car 2 with 45 gold leaves 15.
		buyButtonscaleScript.judge = true;
		selectCar.unlockJudge=true;
		SelectCarScript.unlockJudge = true;
		MainMenuUIDatabaseScript.setCarUnlockStatus(carNum, true);
		MainMenuUIDatabaseScript.setGoldNum(MainMenuUIDatabaseScript.getGoldNum()-unlockCarNeedTogoldNum[carNum]);


	}

	public void clickStartButton () {
		menu_perss.Play();
		buttonShakeScript.moveJudge = false;
		MainMenuAlpha.FadeInAlpha = true;
		MainMenuFadeScript.FadeInAlpha = true;
		TitleMoveScript.Injudge = true;
		cameraPathScript.judge = true;
		UIPlusScript.playJudge = false;
		UIPlusScript.currentStatus = "SelectCar";
		FlurryAndroid.logEvent("Start Game",false);
	}


	public void clickAudioStopButton (){

		// Toggles mute and saves 0 or 1 so that Start restores the choice next time.
		if(audioClick == 1){
			AudioListener.volume = 0;
			UIPlusScript.audioJudge = false;
			audioButton.renderer.material = audio[0];
			audioClick = 2;
			MainMenuUIDatabaseScript.setAudioListener(0);
		}
		else if(audioClick == 2){
			AudioListener.volume = 1.0f;
			UIPlusScript.audioJudge = true;
			audioButton.renderer.material = audio[1];
			audioClick = 1;
			MainMenuUIDatabaseScript.setAudioListener(1);
		}
	}

	public void LineAGame(){
		
		Application.OpenURL("http://www.agame.com/");
		
	}

	public void unlockCurrentCar(){
		MainMenuUIDatabaseScript.setCarUnlockStatus(carNum, true);
		
		MainMenuUIDatabaseScript.setGoldNum(MainMenuUIDatabaseScript.getGoldNum()-unlockCarNeedTogoldNum[carNum]);
	}



}
