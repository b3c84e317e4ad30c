/*
 * Drives the car-selection screen through static flags that other scripts set and that Update
 * consumes once each frame. judge shows the car at carNumber and hides the previous one, hideCar
 * hides a given car, and unlockJudge and startSelectCar refresh the buy button. Per-car unlock
 * state is loaded once per run from PlayerPrefs into carUnlockState. initColorBlockX lays out the
 * block icons and counts a locked car needs, and colours each count by whether the player's
 * collected blocks cover it.
 */
using UnityEngine;

//Display the car when "pressing" or "press ™"
public class SelectCarScript : MonoBehaviour {

    public GameObject[] carGameObject;
    private int carAmount;
    private int[] carNewUnlock;
  
    private static int lastNum=0;
    public static int carNumber = 0;
    public static bool judge = false;
    public static int hideCar = -1;
    public static int displayCar = -1;
    public static bool[] carUnlockState;
    public static bool unlockInit = true;
    public Transform[] colorBlock;
    public Transform colorBlockStart;
    public float blockDis;
    public Transform[] blockNumSign;
    public float signDis;
    public Transform[] colorBlockX;
    public Transform colorBlockXStart;
    public float blockXDis;
    public Transform[] blockNumXSign;
    public float signDisX;
    public SpriteText[] colorNumX;
    public Transform[] multiplicationSign;
    private Quaternion startRotation;
    public GameObject hook;
    public Material[] typefaceColor;
    private int[] blocks;
    public static bool carJudge = false;
    public buttonStateScript buttonState;
    public GameObject unlockCarPicture;
    public static bool startSelectCar;
    public static bool unlockJudge = false;
   
	// Use this for initialization
	void Start () {
		
		blocks=Controller.GetCollectedBlock();
  	}
	//Show how many blocks the player has.
	private void initColorBlockX(){
		// i counts the icons placed so far, and lastActiveBlock is the last placed icon, which the
		// next icon stacks onto.
		int i=0,lastActiveBlock=0;
		//Find the blocks that player has and change the position of dispaying blocks.
		for(int ii=0;ii!=colorBlockX.Length;ii++){
            // A colour is hidden when the car needs none of it or the car is already unlocked, so
            // an unlocked car shows no cost.
            if (selectCar.blockNum[carNumber, ii] == 0 || carUnlockState[carNumber]) {
               colorBlockX[ii].active = false;
            }else{
                colorBlockX[ii].active = true;
                // The first visible icon sits at colorBlockXStart, and each later one is blockXDis
                // higher in y than the previous visible one. For car 2, which needs
                // {7,0,8,0,15,0}, icons 0, 2 and 4 go at start, start+d and start+2d.
                if (i == 0)
                    colorBlockX[ii].position = colorBlockXStart.position;
                else
                    colorBlockX[ii].position = new Vector3(colorBlockX[lastActiveBlock].position.x, colorBlockX[lastActiveBlock].position.y + blockXDis, colorBlockX[lastActiveBlock].position.z);
                lastActiveBlock=ii;
                i++;
            }
        }
        //Find how many color of blocks that player has and show which block has been displayed.
		for (int ii=0;ii!=blockNumXSign.Length && colorBlockX.Length!=0;ii++ ) {
			if (selectCar.blockNum[carNumber,ii]==0 ||carUnlockState[carNumber]) {
                blockNumXSign[ii].active = false;
                multiplicationSign[ii].active = false;
			}else{
                // Counts of 10 or more get five leading spaces and smaller counts get three, e.g.
                // "     15" against "   7".
                if (selectCar.blockNum[carNumber, ii] >= 10)
                    colorNumX[ii].Text = "     " + selectCar.blockNum[carNumber, ii];
                else
                    colorNumX[ii].Text = "   " + selectCar.blockNum[carNumber, ii];
                // typefaceColor[0] marks a count the player's collected blocks already cover, and
                // typefaceColor[1] marks a shortfall.
                if (blocks[ii] >= selectCar.blockNum[carNumber, ii])
                    blockNumXSign[ii].renderer.material = typefaceColor[0];
                else
                    blockNumXSign[ii].renderer.material = typefaceColor[1];
                multiplicationSign[ii].active = true;
                blockNumXSign[ii].active = true;
                multiplicationSign[ii].position = new Vector3(colorBlockX[ii].position.x + signDisX-3, colorBlockX[ii].position.y, colorBlockX[ii].position.z+signDis);
                blockNumXSign[ii].position = new Vector3(colorBlockX[ii].position.x + signDisX-10, colorBlockX[ii].position.y+1, colorBlockX[ii].position.z+signDis);
               
            }
		}
	}
    void Awake()
    {
        // unlockInit is static, so the PlayerPrefs read happens once per run even if the scene
        // reloads.
        if (unlockInit){
            carUnlockState = new bool[5];
            for(int ii=0;ii!=carUnlockState.Length;ii++){
                
               // Keys "c0" to "c4" hold 1 for a bought car; selectCar writes them on purchase.
               if(PlayerPrefs.GetInt("c"+ii)==1)
                    carUnlockState[ii] = true;
               else
                   carUnlockState[ii] = false;

            }
            // Car 0 counts as unlocked whatever is stored.
            carUnlockState[0] = true;
            unlockInit = false;
        }

        lastNum = 0;
        carNumber = UIPlusScript.carNum;
        carAmount = carGameObject.Length;
        for (int ii = 0; ii != carAmount; ii++)
        {
            carGameObject[ii].SetActiveRecursively(false);
        }
        pictureJudge();

    }
    /* Judge whether the vehicle is locked.
     */
    private void pictureJudge()
    {
        // The buy button is enabled when the car is unlocked locally or the Controller reports it
        // as 1.
        if (carUnlockState[carNumber] || Controller.GetCarLockState(carNumber) == 1)
        {
            unlockJudge = false;
            buyButtonscaleScript.judge = true;
            buttonState.buttonState(true);
        }
        else
        {
            buttonState.buttonState(false);
        }
    }

	
	// Update is called once per frame
	void Update () {
        // startSelectCar is a one-shot trigger: it refreshes the button and schedules a car
        // display via judge, then clears itself.
        if (UIPlusScript.currentStatus=="SelectCar" && startSelectCar)
        {
            pictureJudge();
            judge = true;
            startSelectCar = false;           
        }

        if (unlockJudge)
        {
            buyButtonscaleScript.judge = true;
            pictureJudge();
            unlockJudge = false;
            
        }



        // -1 means no car is waiting to be hidden.
        if(hideCar!=-1)
        {
            carGameObject[hideCar].SetActiveRecursively(false);

            hideCar = -1;
        }

        if (judge)
        {
            leftAndRightscaleScript.judge = true;
            // For a locked car, selectCar.judge tells selectCar to re-check whether the player's
            // blocks can pay for it.
            if (!carUnlockState[carNumber])
                selectCar.judge = true;
            carGameObject[lastNum].SetActiveRecursively(false);
            // The new car takes the previous car's current rotation, so the turntable angle
            // carries over when switching.
            carGameObject[carNumber].transform.localRotation = carGameObject[lastNum].transform.localRotation;
            carGameObject[carNumber].SetActiveRecursively(true);
            pictureJudge();
            judge = false;
            lastNum = carNumber;
        }

	}
}
