/*
 * Init snaps the camera straight to its spot behind and above the target; LateUpdate then eases it
 * there by damping each frame until Pass parks it at a fixed position, after which it only keeps
 * turning to look at the target.
 */
using UnityEngine;

// The camera follows the car from behind and above; Pass moves it aside to watch.
public class SmoothFollow : MonoBehaviour {

	public float distance = 10f;
	public float height = 5f;
	public float damping = 3f;
	Transform target;
	bool following;

	public void Init(Transform target){
		this.target = target;
		following = true;
		Follow(1);
	}

	public void Pass(Vector3 position){
		following = false;
		transform.position = position;
		transform.LookAt(target);
	}

	void LateUpdate () {
		if(target == null)
			return;
		if(following)
			Follow(Mathf.Clamp01(damping * Time.deltaTime));
		transform.LookAt(target);
	}

	void Follow(float t){
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, t);
		transform.LookAt(target);
	}
}
