using UnityEngine;

// On the car's Body: the finish passes the level, a deadly object fails it.
public class CarDeadScript : MonoBehaviour {

	public static bool judge;
	public static bool destinationJudge;

	void OnTriggerEnter(Collider other){
		if(other.name == "Finish" && destinationJudge)
			GameObject.Find("LevelManager").GetComponent<LevelManager>().Pass();
		if(other.tag == "Dead" && judge){
			judge = false;
			GameObject.Find("LevelManager").GetComponent<LevelManager>().Fail();
		}
	}
}
