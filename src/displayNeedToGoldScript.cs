/*
 * Shows the gold icon, price label and lock graphic when the car in selectCar.carNum is locked and
 * hides them when it is unlocked. It rechecks in each LateUpdate so it follows changes made during
 * Update.
 */
using UnityEngine;

public class displayNeedToGoldScript : MonoBehaviour {

	public Transform goldPic;
	public Transform needToGold;
    public GameObject lock_car;

	int[] unlockCarNeedTogoldNum = {0,15,30,60,100};


	// Use this for initialization
	void Awake () {
	
		init ();
	}

	void init(){

		if (MainMenuUIDatabaseScript.getCarUnlockStatus (selectCar.carNum)) {

			goldPic.gameObject.SetActiveRecursively(false);
			needToGold.gameObject.SetActiveRecursively(false);
            lock_car.SetActiveRecursively(false);
				}
		else {

			goldPic.gameObject.SetActiveRecursively(true);
			needToGold.gameObject.SetActiveRecursively(true);
            lock_car.SetActiveRecursively(true);
			// The price comes from the same table as ButtonScript.
			needToGold.gameObject.GetComponent<SpriteText>().Text = unlockCarNeedTogoldNum[selectCar.carNum].ToString();
		}

	}



	void LateUpdate(){

		init ();
	}

}
