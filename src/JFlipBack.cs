/*
 * Pressing R sets the vehicle upright. It clears the velocity and zeroes pitch and roll, turns the
 * heading by up to 5 degrees from the Horizontal axis (wrapped into 0–360), and lifts the vehicle
 * one unit.
 */
using UnityEngine;
 
 
public class JFlipBack : MonoBehaviour {
    void Start() {}
    void Update() {
        if (Input.GetKeyDown("r")) {
            rigidbody.velocity = Vector3.zero;
            Vector3 euler = transform.localRotation.eulerAngles;
            euler.x = 0;
            euler.y = Mathf.Repeat(euler.y + Input.GetAxis("Horizontal") * 5, 360);
            euler.z = 0;
            transform.localRotation = Quaternion.Euler(euler);
            transform.localPosition = transform.localPosition + Vector3.up;
        }
    }
}
