/*
 * Hides its own renderer and calls LevelManager.Fail when the car's "Body" collider enters the
 * trigger.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour {

	public static bool hasTrigger;
	
	void Start(){	
		renderer.enabled=false;
		// The flag is static, so it is shared by every DeadZone; LevelManager.Retry also clears
		// it.
		hasTrigger=false;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.name=="Body" && !hasTrigger){
			GameObject obj=GameObject.Find("LevelManager");
			LevelManager ptrLevelManager=obj.GetComponent<LevelManager>();					
			
			ptrLevelManager.Fail();
			print("gdfsds");
		}
	}	
	
}
