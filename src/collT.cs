/*
 * Marks the first TronTrail as grounded only while this collider touches something.
 */
using UnityEngine;
 
[System.Serializable]
public class collT : MonoBehaviour {
 
public TronTrail[] @object;
 
 public void OnCollisionEnter () {
@object[0].grounded = true;
 }
 
 public void OnCollisionExit () {
@object[0].grounded = false; 
 }
}
