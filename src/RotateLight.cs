using UnityEngine;

public class RotateLight : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Spins 1000 degrees per second around the world origin, using the fixed timestep since it
        // runs in FixedUpdate.
        transform.RotateAround(Vector3.zero, Vector3.left, 1000 * Time.deltaTime);
    }
}
