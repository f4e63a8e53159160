/*
 * Sets the global physics gravity to 25 downward when this object starts.
 */
using UnityEngine;

[System.Serializable]
public class gravity : MonoBehaviour { 
 public void Start() {
 Physics.gravity = new Vector3(0,-25f,0);
 }
}
