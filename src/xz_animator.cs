/*
 * Has an empty per-frame update, so attaching it changes nothing.
 */
using UnityEngine;

[System.Serializable]
public class xz_animator : MonoBehaviour {

public void Update () {

}
}
