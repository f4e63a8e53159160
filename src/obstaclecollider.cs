/*
 * Logs every trigger entry. When the entering object is named "Bip01 Pelvis", it calls switchX on
 * the ragdoll component of the object tagged player.
 */
using UnityEngine;

[System.Serializable]
public class obstaclecollider : MonoBehaviour {


public void Start () {

}

public void OnTriggerEnter (Collider other) {
            Debug.Log("TRIGGER " + gameObject.name + " with " +  other.gameObject.name);
            if (other.gameObject.name == "Bip01 Pelvis") {
            ((ragdoll)GameObject.FindWithTag("player").GetComponent("ragdoll")).switchX();
            }
        }
}
