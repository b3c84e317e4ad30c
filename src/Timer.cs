/*
 * Counts elapsed time while started and writes it to textTimer each frame as m:ss.t, or h:mm:ss.t
 * after an hour. LevelManager starts, stops and resets it and reads the time for scoring.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public SpriteText textTimer;
	/// <summary>
	/// Time is not cleared by EndTiming; only ResetTime zeroes it.
	/// </summary>
	float time;
	
	bool bStart;
	bool bEnd;
	
	// Use this for initialization
	void Start () {
		textTimer.Text="0:00.0";
	}
	
	// Update is called once per frame
	void Update () {
		if(bStart){
			time+=Time.deltaTime;  

			// Worked example: 3725.37 s gives hour 1, minute 2, second 5 and tenth 3, shown as
			// "1:02:05.3".
			int hour=(int)time/3600;		
			int minute=((int)time%3600)/60;
			int second=((int)time%60);
			int miliSecond=(int)(time*10%10);
			
			string second2=(second>=10)?(""+second):("0"+second);
			
			if(hour>0){
				string minute2=(minute>=10)?(""+minute):("0"+minute);
				textTimer.Text=""+hour+":"+minute2+":"+second2+"."+miliSecond;   
			}
			else{
				// Under an hour the minutes are not padded: 65.4 s shows "1:05.4".
				textTimer.Text=""+minute+":"+second2+"."+miliSecond;    		
			}
		}		
	}

	public void StartTiming(){
		bStart=true;
	}
		
	public void EndTiming(){
		bStart=false;
	}
	
	public void ResetTime(){
		time=0;
		textTimer.Text="0:00.0";
	}
	
	public int GetTime(){
		// Truncates to whole seconds: 299.9 becomes 299.
		return (int)time;
	}
	
	public string GetTimeText(){
		if(time>300)
			textTimer.Text="5:00.0";

		return textTimer.Text;
	}
}
