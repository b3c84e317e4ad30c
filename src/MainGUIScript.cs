using UnityEngine;

public class MainGUIScript : MonoBehaviour {

    private void Awake(){
        //Set unlock completed, once a run: reloading the scene keeps the best scores
        if (maxScore != null)
            return;
        levelAmount = 2;
        carAmount = 1;
        newLevelUnlock = new int[levelAmount];
        maxScore = new int[levelAmount];
        newCarUnlock = new int[carAmount];
        for (int i = 0; i != levelAmount; i++) {
            if (i == 0)
                newLevelUnlock[i] = 1;
            else
                newLevelUnlock[i] = 0;
            maxScore[i] = 0;
        }
        for (int i = 0; i != carAmount; i++) {
            if (i == 0)
                newCarUnlock[i] = 1;
            else
                newCarUnlock[i] = 0;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (currentTime > timeAmount) {
            //To do when the game over.
            print("GameOver");
        }
	}
    
    ////////////////////////////////////////////////////////////
    /////////////////////  Method   ////////////////////////////
    ////////////////////////////////////////////////////////////
   
    //Set the score of game 
    public static void setScore(int score) {
        goldCoin = score;
    }

    //Set game's time.
    public static void setSurplusTime(int surTime) {
        surplusTime = surTime;
    }

    //Set game status (Win / Fail)
    public static void setWinOrFail(bool judge) {
        judgeWinOrFail = judge;
    }

    //Returns the highest score.
    public static int getMaxScore() {
        print("~~~~~ " + maxScore[currentLevel]);
        return maxScore[currentLevel];
    }

    //Select level and set level num.
    public static void selectLevel(int num) {
        currentLevel = num;
        Controller.SetCurSelectedLevel(currentLevel);
    }
    //Select car and set car num.
    public static void selectCar(int num) {
        currentCar = num;
        Controller.SetCurSelectedCar(currentCar);
    }

    //Calculate and compare score.
    public void acountScore() {
        if (allScore > maxScore[currentLevel])
            maxScore[currentLevel] = allScore;
    }

    //Initial Class
    public static int currentTime;
    public int timeAmount;
    public static int goldCoin;
    public static int allScore;
    public static int[] maxScore;
    public static bool judgeWinOrFail;
    public static int levelAmount;
    public static int currentLevel;
    public static int[] newLevelUnlock;
    private static int carAmount;
    public static int currentCar;
    public static int[] newCarUnlock;
    public static Material[] carMaterial;
    public static Material[] carUnlockMaterial;
    public static GameObject[] carGameObject;
    public static int surplusTime=0;
}
