/*
 * Turns a needle about Y toward MotorRPM times factor, or toward 0 when the motor is off. For
 * example, 2700 RPM gives about 100 degrees.
 */
using UnityEngine;
 
 
public class JDisplayRPM : MonoBehaviour {
 
    public JCar car;
    private float reading;
    public float factor = 0.0372f;
 
    void Start(){}
 
    void Update() {
        reading = 0.8f * reading + 0.2f * (car.MotorRunning ? car.MotorRPM * factor : 0);
        transform.localRotation = Quaternion.Euler(0, reading, 0);
    }
}
