using UnityEngine;


	public class CapsuleControlZ : MonoBehaviour {



	public float output;
	private float angleOfCapsuleZ;

	private float Err;
	private float integral;
	private float derivative;
	private float previous_error;
	public float  Kp = 1;	
	public float  Ki = 1;
	public float  Kd = 1;


	public void  Start (){
		previous_error = 0;
		integral = 0;
	}

	

	public void  FixedUpdate () {
		angleOfCapsuleZ = transform.eulerAngles.z;
	
		// This maps 0..360 to a signed angle, so a small tilt reads as -5 rather than 355.
		if (angleOfCapsuleZ <= 180)
		{

		}
		else
		{
			angleOfCapsuleZ = angleOfCapsuleZ - 360;
		}


		 Err = 0 - angleOfCapsuleZ ; //error equals the setpoint(target value) minus the current capsule angle
		integral += Err * Time.fixedDeltaTime ;
		derivative =  (Err- previous_error)/  Time.fixedDeltaTime;
		output =   Kp*Err + Ki*integral + Kd*derivative ;
		previous_error = Err;
		
		// Torque scales with speed, so at rest no correction is applied, yet the integral keeps
		// accumulating.
		rigidbody.AddRelativeTorque (Vector3.forward * output * rigidbody.velocity.magnitude); //this will rotate the capsule gradually for up until the target angle is reached
	}
		

}
