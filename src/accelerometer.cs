/*
 * Moves this object each frame once a camera animation has started. Device tilt pushes it sideways
 * in world x, toward bounds at 900 and 1100, and it moves along its own right axis at the shared
 * static speed. Start resets speed to 120 and first to true. Update waits for AnimationPlay.speed,
 * then plays the camera animation once.
 */
using UnityEngine;

[System.Serializable]
 public class accelerometer : MonoBehaviour {
 
 public float rotationSpeed;
 public Transform cam;
 public float offset;
 public float xRotation;
 
 [System.NonSerialized]
 public static int speed;
 [System.NonSerialized]
 public static int backupspeed;
 [System.NonSerialized]
 public static bool first;
 public void Start () {
 first = true;
 backupspeed = 120;
 speed = backupspeed;
 xRotation = 0;
 }
 public void Update () {
 
  Vector3 amount = Vector3.zero;
        amount.x = -Input.acceleration.y;
        amount.z = Input.acceleration.x;
        if (amount.sqrMagnitude> 1)
            amount.Normalize();
        amount *= Time.deltaTime;
        
   if(AnimationPlay.speed && first) {
 cam.animation.Play("New Animation");
  first = false;
  }   
  
  if(first == false){
   // The step shrinks near each bound. At x 1000 with tilt -0.5, it moves by -0.5 × deltaTime ×
   // 200 toward 900, and at 900 the step is zero.
   if(Input.acceleration.x < 0)
 transform.Translate (Input.acceleration.x *Time.deltaTime * 2*(transform.position.x-900), 0, 0,Space.World);
  else  if (Input.acceleration.x > 0)
 transform.Translate (Input.acceleration.x *Time.deltaTime * 2*(1100-transform.position.x), 0, 0,Space.World);
 transform.Translate (Vector3.right  *Time.deltaTime * speed); 
       
 }
 
 } 
 
 
 
 }
