/*
 * Shows the car's speed on the HUD each frame. It takes the speed along the car's own forward axis
 * and shows it as a fraction of the Car's topSpeed on the "SpeedProgress" bar, and in km/h on the
 * "Speed" text.
 */
using UnityEngine;

public class Accelerator : MonoBehaviour {

	UIProgressBar ptrSpeedProgress;
	SpriteText ptrSpeed;
	Car ptrCar;

	// Use this for initialization
	void Start () {
		GameObject obj1=GameObject.Find("SpeedProgress");
		ptrSpeedProgress=obj1.GetComponent<UIProgressBar>();
		
		GameObject obj2=GameObject.Find("Speed");
		ptrSpeed=obj2.GetComponent<SpriteText>();	
		
		ptrCar=gameObject.GetComponent<Car>();
	}
	
	// Update is called once per frame
	void Update () {
		// Only the local z component counts, so sideways sliding does not add to the shown speed,
		// and reversing counts through Mathf.Abs.
		Vector3 localVelocity=transform.InverseTransformDirection(rigidbody.velocity);
	
		// A car going faster than topSpeed gives a value above 1.
		float value=Mathf.Abs(localVelocity.z)/ptrCar.topSpeed;		
		ptrSpeedProgress.Value=value;
		
		// The cast truncates: 19.9 m/s gives 71.64, shown as "71km/h".
		int number=(int)Convert_Meters_Per_Second_To_KiloMeters_Per_Hour(Mathf.Abs(localVelocity.z));
		ptrSpeed.Text=""+number+"km/h";
	}
	
	float Convert_Meters_Per_Second_To_KiloMeters_Per_Hour(float value){
		return value*3.6f;
	}
}
