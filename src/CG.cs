using UnityEngine;

//centre of mass for aligning with the terrain
public class CG : MonoBehaviour
{

    public void Start()
    {
        // The offset is local: one unit along x and two units below the body's origin.
        rigidbody.centerOfMass = new Vector3(1, -2, 0);
    }
}
