/*
 * Lets the player set a sideways grip percentage with an on-screen slider and applies a friction
 * curve scaled by it to every listed wheel. OnGUI moves the value. Update rebuilds and writes the
 * curve only when the value differs from the last one applied.
 */
using UnityEngine;

[System.Serializable]
public class lateralSlide : MonoBehaviour {

public WheelCollider[] wheels;

public int i;
 
 private int lateralSlideGrip = 100;
 public WheelFrictionCurve dw;
 public float lateralStiffnes;
  
 private float lastUpdate;
 public void OnGUI() {
    GUI.Box(new Rect (Screen.width - 210,130,150,40), "Carving Strength: " + lateralSlideGrip + "%");
    // The slider reads 100 at its left end and 0 at its right, and the result is cut down to an
    // int.
    lateralSlideGrip = (int)GUI.HorizontalSlider(new Rect(Screen.width - 200, 150, 130, 50), lateralSlideGrip, 100, 0);
    GUI.Box(new Rect (Screen.width - 210,180,150,40), "'S' Key=360 spin\n'ESC' Key=Menu");
    
    }
    public void Update () {
    // lastUpdate starts at 0 while grip starts at 100, so the first frame always applies the
    // curve.
    if(lastUpdate != lateralSlideGrip){
    
        lastUpdate = lateralSlideGrip;
 // At grip 50 this gives slips of 5 and 10 and values of 100 and 50.
 dw.extremumSlip = 0.1f * lateralSlideGrip;
 dw.extremumValue = 2* lateralSlideGrip;
dw.asymptoteSlip = 0.2f * lateralSlideGrip;
 dw.asymptoteValue = 1 * lateralSlideGrip;
 dw.stiffness = lateralStiffnes;
 
 for(i=0;i<wheels.Length;i++){
 wheels[i].sidewaysFriction =dw;
 }
   
 }
 } 
}
