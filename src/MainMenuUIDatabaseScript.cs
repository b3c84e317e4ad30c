/*
 * Keeps gold and per-car unlock flags in static fields, writing each change straight to
 * PlayerPrefs and serving reads from memory. Awake's init creates five car slots. It then saves
 * first-run defaults when the "landelia" key is missing, or reloads the saved values, so the
 * getters rely on Awake having run.
 */
using UnityEngine;

public class MainMenuUIDatabaseScript : MonoBehaviour
{
    //--------------------------------------------GOLD----------------------------------------
    static int goldNum;
    static bool[] carUnlockStatus;

	//設定金錢數字
    public static void setGoldNum(int n)
    {
        goldNum = n;
        PlayerPrefs.SetInt("landelia_goldNum", goldNum);
    }

	//拿取金錢數字
    public static int getGoldNum()
    {
        return goldNum;
    }
	//將車輛設定為解鎖或是關閉
    public static void setCarUnlockStatus(int num, bool judge)
    {
        
       	carUnlockStatus[num] = judge;
        // Saved via bool.ToString() as "True" or "False", the exact strings that init compares
        // against.
        PlayerPrefs.SetString("landelia_car" + num.ToString(), judge.ToString());

    }
	//依據num的值拿取解鎖或是沒有解鎖
    public static bool getCarUnlockStatus(int num)
    {

        return carUnlockStatus[num];
    }

    public static void setAudioListener(int n)
    {
        PlayerPrefs.SetInt("AudioListener", n);
    }

    public static int getAudioListener()
    {
        // Returns 0, meaning muted, if the key was never saved.
        return PlayerPrefs.GetInt("AudioListener");
    }


	//Awake時依據是否之前遊戲過初始化資料
    private void init()
    {
        carUnlockStatus = new bool[5];


		//如果沒有是第一次玩遊戲則直接先設定好各項數值中的預設值
		//依序為audio,金錢,開啟第一台車，其他台車不開啟
        if (!PlayerPrefs.HasKey("landelia"))
        {
            PlayerPrefs.SetInt("AudioListener", 1);
            PlayerPrefs.SetString("landelia", "true");

            setGoldNum(0);

            for (int i = 0; i < carUnlockStatus.Length; i++)
            {
                if (i == 0)
                {
                    setCarUnlockStatus(i, true);
                }
                else
                {
                    setCarUnlockStatus(i, false);
                }
            }
        }
        else
        {

            for (int i = 0; i < carUnlockStatus.Length; i++)
            {
                // Any other stored string leaves that car at the new array's false.
                if (PlayerPrefs.GetString("landelia_car" + i.ToString()) == "False")
                {
                    setCarUnlockStatus(i, false);
                }
                else if (PlayerPrefs.GetString("landelia_car" + i.ToString()) == "True")
                {
                    setCarUnlockStatus(i, true);
                }
            }


            // setGoldNum fills the static field and also writes the same value back.
            setGoldNum(PlayerPrefs.GetInt("landelia_goldNum"));

        }
    }

	// Awake在所有事件執行前執行init函數(初始化數值)
	void Awake ()
    {
        init();
    }
}
