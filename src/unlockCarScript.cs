/*
 * Keeps the car-select buttons in step with the selected car. An unlocked car hides the unlock
 * button and enables OK, while a locked car shows it and disables OK. While the unlock button is
 * active, its control and hover growth are enabled only when gold covers the car's price. Update
 * re-reads selectCar.carNum every frame.
 */
using UnityEngine;

public class unlockCarScript : MonoBehaviour {

	public Transform unlockCarButton;
	public UIButton selectCar_Ok;
	public UnlockButtonScaleScript unlockButtonScaleScript;

	int[] unlockCarNeedTogoldNum = {0,15,30,60,100};
	int currentCarNum;



	void judgeCarWhetherUnlcok(){
		if(MainMenuUIDatabaseScript.getCarUnlockStatus(currentCarNum)){	

			// Hiding only happens while the unlock button object is active; otherwise OK keeps its
			// previous state.
			if(unlockCarButton.active){
			unlockCarButton.gameObject.GetComponent<Renderer>().enabled = false;
			unlockCarButton.gameObject.transform.GetComponentInChildren<UIButton>().enabled = false;
			selectCar_Ok.controlIsEnabled = true;
			}

		}
		else{
			unlockCarButton.gameObject.GetComponent<Renderer>().enabled = true;
			unlockCarButton.gameObject.transform.GetComponentInChildren<UIButton>().enabled = true;
			selectCar_Ok.controlIsEnabled = false;
		}
	}

	void judgeCarUnlcokConditions(){
		UIButton unlockButton = unlockCarButton.gameObject.transform.GetComponentInChildren<UIButton>();

		if(unlockButton!=null){
			// For example, car 3 costs 60, so 59 gold leaves the button disabled.
			if(unlockCarNeedTogoldNum[currentCarNum]<=MainMenuUIDatabaseScript.getGoldNum()){
				unlockButtonScaleScript.judge=true;
				unlockButton.controlIsEnabled = true;	
			}

			else{
				unlockButtonScaleScript.judge = false;
				unlockButton.controlIsEnabled = false;
			}
		}
		else
			return;

	}

	// Use this for initialization
	void Awake () {
		currentCarNum = 0;
		judgeCarWhetherUnlcok ();
		judgeCarUnlcokConditions ();
	}
	
	// Update is called once per frame
	void Update () {
		currentCarNum = selectCar.carNum;
		judgeCarWhetherUnlcok ();

		if(unlockCarButton.gameObject.active)
			judgeCarUnlcokConditions ();


	}


}
