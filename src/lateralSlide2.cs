using UnityEngine;

[System.Serializable]
public class lateralSlide2 : MonoBehaviour {

public WheelCollider[] wheels;

public int i;

private float lateralSlideGrip = 100.0f;
public WheelFrictionCurve lateralSlide;
public float lateralStiffnes;
 
 public void Start () {
 // The curve is written to the wheels here, at start and when the slider moves. At grip 100, this
 // gives slips of 10 and 20 and values of 200 and 100.
 lateralSlide.extremumSlip = 0.1f * lateralSlideGrip;
 lateralSlide.extremumValue = 2* lateralSlideGrip;
 lateralSlide.asymptoteSlip = 0.2f * lateralSlideGrip;
 lateralSlide.asymptoteValue = 1 * lateralSlideGrip;
 lateralSlide.stiffness = lateralStiffnes;
 
 for(i=0;i<wheels.Length;i++){
 wheels[i].sidewaysFriction = lateralSlide;
 }
 }
public void OnGUI () {
 float lastGrip = lateralSlideGrip;
 lateralSlideGrip = GUI.HorizontalSlider(new Rect(Screen.width - 110, 150, 100, 50), lateralSlideGrip, 100.0f, 0.0f);
 if (lateralSlideGrip != lastGrip) Start();
}
}
