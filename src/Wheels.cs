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

public int MaxTurn;
 
 public WheelHit hit;
 public Vector3 oldposition;
 
 public float initAccX = 0;
 public float initAccY = 0;
 
 public void  Start () {
 // Requires a WheelCollider on this object.
 WheelCollider wheel = GetComponent<WheelCollider>();
 float a = 0.14f;
 /////////////////SIMPLE WHEEL STABILIZER/////////////////////
 WheelFrictionCurve forward = wheel.forwardFriction;
 // WheelFrictionCurve and JointSpring are structs, so each change is made on a copy and then
 // assigned back to the collider.
 forward.stiffness = a;
 wheel.forwardFriction = forward;
 forward = wheel.forwardFriction;
 forward.asymptoteValue = 5000;
 wheel.forwardFriction = forward;
 
 WheelFrictionCurve sideways = wheel.sidewaysFriction;
 sideways.asymptoteValue = 5000;
 wheel.sidewaysFriction = sideways;
 float b = 0.02f;
 sideways = wheel.sidewaysFriction;
 sideways.stiffness = b;
 wheel.sidewaysFriction = sideways;
 ///////////////VERY BASIC SUSPENSION PARAMETERS////////////
 float c = 15000;
 JointSpring spring = wheel.suspensionSpring;
 spring.spring = c;
 wheel.suspensionSpring = spring;
 float d = 100;
 spring = wheel.suspensionSpring;
 spring.damper = d;
 wheel.suspensionSpring = spring;
 wheel.suspensionDistance = 0.01f;
 ///////////////DRIFT////////////////////////////////////////
 if(Drive){
 float e = 0.04f;
 forward = wheel.forwardFriction;
 forward.stiffness = e;
 wheel.forwardFriction = forward;
float f = 0.06f;
 sideways = wheel.sidewaysFriction;
 sideways.stiffness = f;
 wheel.sidewaysFriction = sideways;
 forward = wheel.forwardFriction;
 forward.asymptoteValue = 5000;
 wheel.forwardFriction = forward;
 sideways = wheel.sidewaysFriction;
 sideways.asymptoteValue = 5000;
 wheel.sidewaysFriction = sideways;
 float g = 15000;
 spring = wheel.suspensionSpring;
 spring.spring = g;
 wheel.suspensionSpring = spring;
 float h = 100;
 spring = wheel.suspensionSpring;
 spring.damper = h;
 wheel.suspensionSpring = spring;
 wheel.suspensionDistance = 0.01f;
 }
 }

 // the arrow keys steer this wheel where Steering is set
 public void Update () {
 turn = 0;
 if (Input.GetKey("left")) turn = -1;
 if (Input.GetKey("right")) turn = 1;
 if (Steering) GetComponent<WheelCollider>().steerAngle = turn * MaxTurn;
 }
}
