/*
 * Each Update consumes whichever static flag is set, picks either the start position or one raised
 * by distance, and glides the title's local position there at a speed that covers distance in
 * moveTime seconds.
 */
using UnityEngine;

// The title moves up out of view (Injudge) and back down (Outjudge).
public class TitleMoveScript : MonoBehaviour {

	public static bool Injudge;
	public static bool Outjudge;
	public float distance = 50f;
	public float moveTime = 1f;
	Vector3 start;
	Vector3 target;

	void Start () {
		start = transform.localPosition;
		target = start;
	}

	void Update () {
		if(Injudge){
			target = start + Vector3.up * distance;
			Injudge = false;
		}
		if(Outjudge){
			target = start;
			Outjudge = false;
		}
		Vector3 d = target - transform.localPosition;
		float step = distance / moveTime * Time.deltaTime;
		// Snaps onto the target once it is within one step, so the title never overshoots.
		transform.localPosition = d.magnitude <= step ? target : transform.localPosition + d.normalized * step;
	}
}
