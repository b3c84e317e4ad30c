/*
 * Handles buying cars with collected coloured blocks. blockNum holds each car's price per colour.
 * Lock compares the player's blocks with the price of carNum to enable the buy button or make it
 * shake. When unlockJudge is set, Update checks the price again, stores the unlock in PlayerPrefs
 * and SelectCarScript.carUnlockState, and spends the blocks through Controller.UseBlock. The
 * coroutines alternate the lock button's two materials.
 */
using UnityEngine;
using System.Collections;

public class selectCar : MonoBehaviour {
    public int unlockRow;
    public static int carNum=0;
    public SpriteText[] colorNums;
    public bool enterSelectCar;
    public bool LockLoopJudge=false;
    private int lastCarNum=-1;
    public static bool unlockJudge = false;
    public static bool stopLockJudge = false;
    private int[] blockSum;
    private int[] blocks;
    public Material[] lockLoop;
    public Transform lockButton;
    
    /// <summary>
    /// Rows are car indices 0–4 and columns are the six block colours, matching the collected-block
    /// array index by index; car 0 is free.
    /// </summary>
    public static int[,] blockNum = new int[,]{
																{0,0,0,0,0,0},
																{15,15,0,0,0,0},
																{7,0,8,0,15,0},
																{0,7,8,10,0,5},
																{4,4,6,7,5,4}
																};
	public static bool judge=false;
	public buttonStateScript buyButton;
    public GameObject carUnlockPicture;
	// Use this for initialization
	public void Init(){
		blocks=Controller.GetCollectedBlock();
		if(blocks==null)
			return;
		for(int ii=0,jj=blocks.Length-1;ii<blocks.Length && jj>=0;ii++,jj--){
			colorNums[ii].Text=""+blocks[ii];
		}
	}
    IEnumerator LockLoop(){
        if (!LockLoopJudge)
        {
            LockLoopJudge = true;
            lockButton.renderer.material = lockLoop[0];
            yield return new WaitForSeconds(1);
            lockButton.renderer.material = lockLoop[1];
            yield return new WaitForSeconds(1);
            LockLoopJudge = false;
        }
    }
    /// <summary>
    /// Each pass runs LockLoop, which shows each material for one second, waits until it clears
    /// LockLoopJudge, then starts loop again, so the two-second flash repeats. Setting
    /// stopLockJudge cancels the running LockLoop first.
    /// </summary>
    IEnumerator loop()
    {
        print("Loop");
        if (stopLockJudge) {
            stopLockJudge = false;
            StopCoroutine("LockLoop");
            yield return 0;
        }
        LockLoopJudge = false;
        StartCoroutine("LockLoop");
        while (true)
        {
            if (!LockLoopJudge)
            {
                StartCoroutine("loop");
                break;
            }
            else
                yield return 0;           
        }
        
    }
	public void Lock () {
        buyButtonShakeScript.moving = false;
        buyButtonShakeScript.stopShake = true;
        int ii = 0;
        // ii stops at the first colour the player cannot cover, so it equals blocks.Length only
        // when every colour is affordable. With price {15,15,0,0,0,0} and blocks {20,10,…}, ii
        // stops at 1 and the button shakes.
        for (int jj = blocks.Length - 1; ii < blocks.Length && jj >= 0; ii++, jj--)
        {
            int blocksLeft = blocks[ii] - blockNum[carNum, ii];
            if (blocksLeft < 0)
            {
                break;
            }
        }
        //initialize Lock
        
        if (ii == blocks.Length)
        {
            buyButtonShakeScript.t = 0;
            buyButtonShakeScript.moving = false;
            buyButtonShakeScript.stopShake = true;
            buyButton.buttonState(true);

        }
        else
        {
            // t of 11 and moving true start the shake on the disabled buy button; the affordable
            // branch resets t to 0 and stops it.
            buyButtonShakeScript.t = 11;
            buyButtonShakeScript.moving = true;
            buyButtonShakeScript.stopShake = false;
            buyButton.buttonState(false);
        }
        lastCarNum = carNum;
        
	}
	void Update(){
        
        if (enterSelectCar)
        {
            Init();
            if (judge)
            {
                Lock();
                judge = false;
            }
        }
        if (unlockJudge && colorNums.Length > 0)
        {
            blocks = Controller.GetCollectedBlock();
            int ii =0;
            for (int jj = blocks.Length - 1; ii < blocks.Length && jj >= 0; ii++, jj--)
            {
                int blocksLeft = blocks[ii] - blockNum[carNum, ii];
                if (blocksLeft < 0)
                {
                    break;
                }
            }
            if (ii == blocks.Length)
            {
                // The "c"+carNum key is the one SelectCarScript reads on the next run, so the
                // purchase persists.
                PlayerPrefs.SetInt("c"+carNum,1);
                SelectCarScript.carUnlockState[carNum] = true;
                ii = 0;
                for (int jj = blocks.Length - 1; ii < blocks.Length && jj >= 0; ii++, jj--)
                {
                    int blocksLeft = blocks[ii] - blockNum[carNum, ii];
                    // All colours passed the affordability check, so every colour is charged and
                    // its label shows what remains, e.g. 20 minus 15 leaves 5.
                    if (blocksLeft >= 0)
                    {
                        colorNums[ii].Text = "" + blocksLeft;
                        Controller.UseBlock(ii, blockNum[carNum, ii]);
                    }
                }
            }
            unlockJudge = false;
        
        }
	}
}
