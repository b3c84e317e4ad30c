/*
 * Only holds inspector-set force values and a GameObject; Start and Update are empty.
 */
using UnityEngine;

public class crashScript : MonoBehaviour {

	public int zForce;
	public int yForce;
	public GameObject game;

	void Start () {
	
	}
	
	 void Update () {
	
	}
}
