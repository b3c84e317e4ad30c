using UnityEngine;

// The start button bobs up and down while moveJudge is set.
public class buttonShakeScript : MonoBehaviour {

	public static bool moveJudge = true;
	public float distance = 2f;
	public float speed = 8f;
	Vector3 start;

	void Start () {
		start = transform.localPosition;
	}

	void Update () {
		if(moveJudge)
			transform.localPosition = start + Vector3.up * distance * Mathf.Sin(Time.time * speed);
		else
			transform.localPosition = start;
	}
}
