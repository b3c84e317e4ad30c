using UnityEngine;

// The car's Body passing a checkpoint records its index, so a retry starts there.
public class CheckPoint : MonoBehaviour {

	public static int gobalIndex;
	public int index;
	bool passed;

	void Awake () {
		gobalIndex = 0;
	}

	public int GetIndex(){
		return index;
	}

	public void Init(){
		passed = false;
	}

	void OnTriggerEnter(Collider other){
		if(other.name == "Body" && !passed && index > gobalIndex){
			passed = true;
			gobalIndex = index;
		}
	}
}
