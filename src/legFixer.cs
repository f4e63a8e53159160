using UnityEngine;

[System.Serializable]
public class legFixer : MonoBehaviour {

public GameObject joint;

public void Update(){
// Each frame, this copies the z rotation to the joint and leaves its x and y untouched.
float ZAngle = transform.eulerAngles.z;

Vector3 newVec = joint.transform.eulerAngles;
newVec.z = ZAngle;
joint.transform.eulerAngles = newVec;

}
}
