/*
 * Has a trigger-enter handler with an empty body.
 */
using UnityEngine;

[System.Serializable]
public class killOnFall : MonoBehaviour {

public void OnTriggerEnter () {

}
}
