/*
 * Turns a dial about X toward CurrentGear times factor degrees, moving 20% of the remaining way
 * each frame.
 */
using UnityEngine;
 
 
public class JDisplayGear : MonoBehaviour {
 
    public JCar car;
    private float reading;
    public float factor = -36;
 
    void Start(){}
 
    void Update() {
        reading = 0.8f * reading + 0.2f * car.CurrentGear * factor;
        transform.localRotation = Quaternion.Euler(reading, 0, 0);
    }
}
