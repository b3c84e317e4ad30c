/*
 * StartRotate saves each word's rest Euler angles once and tilts word i about X by 90·i plus a
 * random multiple of 10. Update then turns each word back 10° per frame until it is at rest again;
 * word 2 drawing 3 starts 210° off and settles after 21 frames.
 */
using UnityEngine;

public class wordRotate : MonoBehaviour {

	public Transform[] word;
	int[] angle;
	Vector3[] BKAngle;
	bool startRotate = false;
	bool initFlag = false;
	// Use this for initialization	
	private void initRotate()
	{
		BKAngle = new Vector3[word.Length];
		for(int i=0; i<word.Length; i++)
		{
			BKAngle[i] = word[i].eulerAngles;
		}
		initFlag = true;
	}

	public void StartRotate () {
		if(!initFlag)
		{
			initRotate();
		}
		angle = new int[word.Length];
		for (int i =0 ; i<word.Length ; i ++) {
			angle[i] = 90*i + (int)Mathf.Floor(Random.value*10) *10; 
			word[i].eulerAngles = BKAngle[i];
			word[i].Rotate(angle[i],0,0);
		}
		startRotate = true;
	}	
	// Update is called once per frame
	void Update () {
		if(startRotate)
		{
			for(int i=0;i<angle.Length;i++)
			{
				if(angle[i] != 0 )
				{
					word[i].Rotate(-10,0,0);
					angle[i] = angle[i]-10;
				}
			}
		}
		
	}
}
