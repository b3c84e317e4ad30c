using UnityEngine;

// Drives the car's Rigidbody. Drive, Brake, TurnLeft and TurnRight are called each frame a button is held.
public class Car : MonoBehaviour {

	public float topSpeed = 30f;
	public float acceleration = 10f;
	public float brakeDeceleration = 20f;
	public float turnSpeed = 90f; // degrees a second at sensitivity 0.5
	bool inputEnabled;
	int controlType = (int)ControlType.A;
	float buttonSensitivity = 0.5f;
	float tiltSensitivity = 0.5f;

	public void EnableInput(bool enable){ inputEnabled = enable; }
	public void SetupControlType(int type){ controlType = type; }
	public void SetButtonSensitivity(float value){ buttonSensitivity = value; }
	public void SetTiltSensitivity(float value){ tiltSensitivity = value; }

	public void ResetWheel(){
		rigidbody.velocity = Vector3.zero;
	}

	public void Drive(){
		if(inputEnabled)
			SetSpeed(Mathf.Min(Speed() + acceleration * Time.deltaTime, topSpeed));
	}

	public void Brake(){
		if(inputEnabled)
			SetSpeed(Mathf.Max(Speed() - brakeDeceleration * Time.deltaTime, 0));
	}

	public void TurnLeft(){ Turn(-(0.5f + buttonSensitivity)); }
	public void TurnRight(){ Turn(0.5f + buttonSensitivity); }

	void Update () {
		if(!inputEnabled)
			return;
		if(controlType == (int)ControlType.B)
			Turn(Input.acceleration.x * (0.5f + tiltSensitivity));
		else if(controlType == (int)ControlType.C)
			Drive();
	}

	// Turns around up; the velocity keeps to the new forward.
	void Turn(float amount){
		if(!inputEnabled)
			return;
		float speed = Speed();
		transform.Rotate(0, amount * turnSpeed * Time.deltaTime, 0);
		SetSpeed(speed);
	}

	float Speed(){ return Vector3.Dot(rigidbody.velocity, transform.forward); }
	// A body held in place (the countdown) keeps still.
	void SetSpeed(float speed){
		if(!rigidbody.isKinematic)
			rigidbody.velocity = transform.forward * speed;
	}
}
