/*
 * Drives PONMenu.speed from touch input. While a finger is down during play, speed rises by 2 per
 * frame until it passes 150. Otherwise it falls by 1.5 per frame until it is no longer above 20,
 * even when not playing.
 */
using UnityEngine;

[System.Serializable]
public class tapdetect : MonoBehaviour {

public GameObject iRadar;
public bool speed;

public void Start () {
}

public void Update () {
if(speed == false && PONMenu.speed > 20.0f){
PONMenu.speed -= 1.5f;
}
// Only the first touch is read. Began, Moved and Stationary all count as held.
if(Input.touchCount > 0 && PONMenu.playing == true){
Touch touch = Input.touches[0];
switch (touch.phase) {
case TouchPhase.Began:
speed = true;
if(PONMenu.speed < 150){
PONMenu.speed += 2;}
break;
case TouchPhase.Moved:
speed = true;
if(PONMenu.speed < 150){
PONMenu.speed += 2;}
break;
case TouchPhase.Stationary:
speed = true;
if(PONMenu.speed < 150){
PONMenu.speed += 2;}
break;
case TouchPhase.Canceled:
case TouchPhase.Ended:
speed = false;
break;

}

}
}
}
