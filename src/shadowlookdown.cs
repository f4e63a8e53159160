/*
 * Each frame turns this object's forward axis toward a point far below the origin.
 */
using UnityEngine;

[System.Serializable]
public class shadowlookdown : MonoBehaviour {

public void Update () {
transform.LookAt(new Vector3(0,-10000,0));
}
}
