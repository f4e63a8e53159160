using UnityEngine;

[System.Serializable]
public class TronTrail : MonoBehaviour {

// set by collT while the trail touches the ground
public bool grounded;
}
