using UnityEngine;

// The sign shows while the car drives away from the next checkpoint (or the finish).
public class WrongWayScript : MonoBehaviour {

	void Update () {
		GameObject body = GameObject.Find("Body");
		Transform next = Next();
		bool wrong = false;
		if(body != null && next != null && body.transform.parent != null && body.transform.parent.rigidbody != null){
			Vector3 v = body.transform.parent.rigidbody.velocity;
			wrong = v.magnitude > 0.1f && Vector3.Dot(v, next.position - body.transform.position) < 0;
		}
		renderer.enabled = wrong;
	}

	Transform Next(){
		foreach(CheckPoint p in FindObjectsOfType(typeof(CheckPoint)) as CheckPoint[])
			if(p.GetIndex() == CheckPoint.gobalIndex + 1)
				return p.transform;
		GameObject finish = GameObject.Find("Finish");
		return finish != null ? finish.transform : null;
	}

	// The next checkpoint follows CheckPoint.gobalIndex, so both only hide the sign.
	public void init(){
		renderer.enabled = false;
	}

	public void initFromCheckPoint(){
		renderer.enabled = false;
	}
}
