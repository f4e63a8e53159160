using UnityEngine;
	public class CapsuleControlX : MonoBehaviour {

	public WheelCollider backWheel;
	private float angleOfCapsuleX;
	private float steer;
	private float targetValue;
	private float velo;
	private float Err;
	private float integral;
	private float derivative;
	private float previous_error;
	public float  Kp = 1;	
	public float  Ki = 1;
	public float  Kd = 1;
	public float  output;
	private float last_angle;

	public void  Start (){
		previous_error = 0;
		integral = 0;

	}


	public void FixedUpdate() {
		angleOfCapsuleX = transform.eulerAngles.x;
		velo = rigidbody.velocity.magnitude;
		steer = backWheel.steerAngle;

		// eulerAngles run from 0 to 360. Mapping values above 180 to negatives gives a signed
		// tilt, so 350 becomes -10.
		if (angleOfCapsuleX <= 180)
		{

		}
		else
		{
			angleOfCapsuleX = angleOfCapsuleX - 360;
		}

		// The target lean grows with speed but never exceeds the steer angle. For example, steer
		// 20 gives 10 at speed 10 and stays 20 at speed 30.
		targetValue = steer * 0.05f * velo;
		if (Mathf.Abs(targetValue) > Mathf.Abs(steer))
		{
			targetValue = steer;
		}

		Err = targetValue - angleOfCapsuleX; //error equals the setpoint(target value) minus the current capsule angle
		integral += Err * Time.fixedDeltaTime;
		derivative = (Err- previous_error)/  Time.fixedDeltaTime;
		output = Kp*Err + Ki*integral + Kd*derivative;
		previous_error = Err;
		rigidbody.AddRelativeTorque(Vector3.right * output); //this will rotate the capsule gradually for up until the target angle is reached
	}





}
