/*
 * Pushes this rigidbody toward targetPlace with a PID force on the position error while facing
 * target. If target is unset, it is filled from the object tagged "player", and no force is
 * applied on that step.
 */
using UnityEngine;
 
	public class CameraControl : MonoBehaviour {


	public Transform target;
	public Transform targetPlace;
	private Vector3 Err;
	private Vector3 integral;
	private Vector3 derivative;
	private Vector3 previous_error;
	public float  Kp = 1;
	public float  Ki = 1;
	public float  Kd = 1;
	public float  output;

	public void  Start (){

	}
		public void  FixedUpdate (){


		if (target != null) {
			transform.LookAt (target);
			Err = targetPlace.position - transform.position; 
			integral = integral + Err * Time.fixedDeltaTime;
			derivative = (Err - previous_error) / Time.fixedDeltaTime;
			// output is only a scalar summary of the terms. The force uses the vector terms.
			output = Kp * Err.magnitude + Ki * integral.magnitude + Kd * derivative.magnitude;
			previous_error = Err;
			rigidbody.AddForce (Err * Kp + integral * Ki + derivative * Kd);
		} else {
			GameObject player = GameObject.FindWithTag("player");
			target = player.transform;
		}
	}
}
