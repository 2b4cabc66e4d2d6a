/*
 * Turns a dial about X to show the drive layout: Front gives 0, All gives factor, and Back gives
 * twice factor degrees (102 by default). Each frame it moves 20% of the way toward that target.
 */
using UnityEngine;
 
 
public class JDisplayDrive : MonoBehaviour {
 
    public JCar car;
    private float reading;
    public float factor = 51;
 
    void Start(){}
 
    void Update() {
        int wd = 0;
        switch (car.wheelDrive) {
        case JWheelType.Front:
            wd = 0;
            break;
        case JWheelType.Back:
            wd = 2;
            break;
        case JWheelType.All:
            wd = 1;
            break;
        }
        reading = 0.8f * reading + 0.2f * wd * factor;
        transform.localRotation = Quaternion.Euler(reading, 0, 0);
    }
}
