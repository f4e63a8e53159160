/*
 * Sets up a WheelCollider's friction and suspension once at start, then steers it from the arrow
 * keys each frame. Start writes fixed stiffness and asymptote values to both friction curves and
 * gives the wheel a stiff, very short suspension. When Drive is set, it then lowers the forward
 * stiffness and raises the sideways stiffness so drive wheels can slip. Update only touches
 * steerAngle, and only when Steering is set.
 */
using UnityEngine;
 
[System.Serializable]
public class Wheels : MonoBehaviour {
 
 public bool Drive = true;
 public bool Steering = true;
 public bool back;
 public float throttle;
 private float turn;
 public object torqMax;
 public object torq;
 public float rotationSpeed;
 private float brake;

/// <summary>
/// Steering angle in degrees at full lock; the collider's steer angle is turn times this.
/// </summary>
public int MaxTurn;
 
 public WheelHit hit;
 public Vector3 oldposition;
 
 public float initAccX = 0;
 public float initAccY = 0;
 
 public void  Start () {
 WheelCollider wheel = GetComponent<WheelCollider>();
 /////////////////SIMPLE WHEEL STABILIZER/////////////////////
 WheelFrictionCurve forward = wheel.forwardFriction;
 // WheelFrictionCurve and JointSpring are structs, so each one is read, changed and written back;
 // changing the local copy alone would leave the collider untouched.
 forward.stiffness = 0.14f;
 wheel.forwardFriction = forward;
 forward = wheel.forwardFriction;
 forward.asymptoteValue = 5000;
 wheel.forwardFriction = forward;
 
 WheelFrictionCurve sideways = wheel.sidewaysFriction;
 sideways.asymptoteValue = 5000;
 wheel.sidewaysFriction = sideways;
 sideways = wheel.sidewaysFriction;
 sideways.stiffness = 0.02f;
 wheel.sidewaysFriction = sideways;
 ///////////////VERY BASIC SUSPENSION PARAMETERS////////////
 JointSpring spring = wheel.suspensionSpring;
 spring.spring = 15000;
 wheel.suspensionSpring = spring;
 spring = wheel.suspensionSpring;
 spring.damper = 100;
 wheel.suspensionSpring = spring;
 wheel.suspensionDistance = 0.01f;
 ///////////////DRIFT////////////////////////////////////////
 if(Drive){
 forward = wheel.forwardFriction;
 forward.stiffness = 0.04f;
 wheel.forwardFriction = forward;
 sideways = wheel.sidewaysFriction;
 sideways.stiffness = 0.06f;
 wheel.sidewaysFriction = sideways;
 forward = wheel.forwardFriction;
 forward.asymptoteValue = 5000;
 wheel.forwardFriction = forward;
 sideways = wheel.sidewaysFriction;
 sideways.asymptoteValue = 5000;
 wheel.sidewaysFriction = sideways;
 spring = wheel.suspensionSpring;
 spring.spring = 15000;
 wheel.suspensionSpring = spring;
 spring = wheel.suspensionSpring;
 spring.damper = 100;
 wheel.suspensionSpring = spring;
 wheel.suspensionDistance = 0.01f;
 }
 }

 // the arrow keys steer this wheel where Steering is set
 public void Update () {
 // turn resets each frame, so with no key held the wheel returns to centre. If both keys are held,
 // right wins because it is checked last. With MaxTurn 30, left gives -30 degrees.
 turn = 0;
 if (Input.GetKey("left")) turn = -1;
 if (Input.GetKey("right")) turn = 1;
 if (Steering) GetComponent<WheelCollider>().steerAngle = turn * MaxTurn;
 }
}
