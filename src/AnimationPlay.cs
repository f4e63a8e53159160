using UnityEngine;

[System.Serializable]
public class AnimationPlay : MonoBehaviour {

// accelerometer waits for this before the runner moves
public static bool speed;

public void Start () {
speed = false;
}

// the run starts on the player's first touch
public void Update () {
if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
speed = true;
}
}
