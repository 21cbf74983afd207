/*
 * Spins the object about the world up axis at rotateSpeed degrees per second.
 */
using UnityEngine;

public class ER_RotateObject : MonoBehaviour {

    public float rotateSpeed;

    void Update()
    {
        transform.Rotate(Vector3.up * (Time.deltaTime * rotateSpeed), Space.World);
    }
	
}
