/*
 * Each frame copies this object's z rotation onto the joint and keeps the joint's own x and y.
 */
using UnityEngine;

[System.Serializable]
public class legFixer : MonoBehaviour {

public GameObject joint;

public void Update(){
Vector3 newVec = joint.transform.eulerAngles;
newVec.z = transform.eulerAngles.z;
joint.transform.eulerAngles = newVec;

}
}
