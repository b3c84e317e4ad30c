using UnityEngine;

// Fireworks, shown while shooting.
public class Shooter : MonoBehaviour {

	public bool shooting;

	void Update () {
		renderer.enabled = shooting;
	}
}
