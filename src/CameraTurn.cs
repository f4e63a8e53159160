/*
 * Component whose only method, Update, is empty, so it has no effect.
 */
using UnityEngine;
public class CameraTurn : MonoBehaviour {
   

    public void Update() {
    }
}
