/*
 * Makes the buy button bob up by distance and back twice, repeating every intervalTime + moveTime
 * seconds once the static moveJudge starts it on the first Update. Its state is static, so
 * ButtonScript can halt it through moving, t and stopShake. Only the first instance captures
 * start, so every later instance or reload returns the button to that position.
 */
using UnityEngine;
using System.Collections;

public class buyButtonShakeScript : MonoBehaviour
{
	
	public static bool moving;
	public static bool selectJudge;

	public static  bool stopShake = true;
	private static 	bool judge = true;
	public static 	bool moveJudge = true;
	public static 	bool moveIntervalJudge ;



	public static 	float t = 0f;
	public 			float distance = 50f;
	public 			float moveTime = 1f;

	public 			float intervalTime = 0.5f;
	private 		Vector3 end ;
	static 			Vector3 start ;

	IEnumerator MoveFromTo (Vector3 start, Vector3 end, float time = 3f) {
		if (!moving && t < 10){
			moving = true;
			t = 0f;
			while (t < 1.0f && stopShake) {
				// At 60 fps t gains about 0.21 per frame, so each leg takes 5 frames.
				t += Time.deltaTime / 0.08f;
				transform.position = Vector3.Lerp(start, end, t);
				yield return 0;
			}
			t = 0f;
			while (t < 1.0f && stopShake) {
				t += Time.deltaTime / 0.08f;
				transform.position = Vector3.Lerp(end, start , t);
				yield return 0;
			}
			yield return 0;

			t = 0f;
			while (t < 1.0f && stopShake) {
				t += Time.deltaTime / 0.08f;
				transform.position = Vector3.Lerp(start, end, t);
				yield return 0;
			}
			t = 0f;
			while (t < 1.0f && stopShake) {
				t += Time.deltaTime / 0.08f;
				transform.position = Vector3.Lerp(end, start , t);
				yield return 0;
			}
			moving = false;
		}
	}
	
	IEnumerator moveInterval(){
		yield return new WaitForSeconds(intervalTime);
		StartCoroutine(MoveFromTo(transform.position, end , moveTime));
		yield return new WaitForSeconds(moveTime);
		// Restarts itself, so the cycle runs until the object goes inactive or is destroyed.
		StartCoroutine(moveInterval());

	}
	
	// Use this for initialization
	void Start () 
	{
		if (judge) {
			start = new Vector3 (transform.position.x , transform.position.y , transform.position.z);
			judge = false;

		}

		transform.position = start;
		end = new Vector3 (transform.position.x , transform.position.y +distance , transform.position.z);



	}
	
	// Update is called once per frame
	void Update () 
	{
		if (moveJudge) {

			transform.position = start;
			StartCoroutine(moveInterval ());
			moveJudge = false;

		}

		if(t>= 10)
			transform.position = start;
	}
}
