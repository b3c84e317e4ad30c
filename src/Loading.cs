/*
 * Animates the attached SpriteText as a loading label.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	SpriteText ptrText;
	int dotNum;
	
	// Use this for initialization
	void Awake () {
		ptrText=gameObject.GetComponent<SpriteText>();		
		ptrText.Text="Loading";		
		
		dotNum=0;		
		StartCoroutine(StartLoading());
	}
	
	/// <summary>
	/// Every 0.5 s a dot is added. After "Loading..." the text goes back to "Loading", so one cycle
	/// takes 2 s. The loop runs until the object is destroyed.
	/// </summary>
	IEnumerator StartLoading(){
		while(true){
			yield return new WaitForSeconds(0.5f);			
			dotNum++;
				
			if(dotNum>3){
				dotNum=0;
				ptrText.Text="Loading";
			}
			else{
				ptrText.Text+=".";
			}	
		}
	}
}
