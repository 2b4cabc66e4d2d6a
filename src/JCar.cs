using UnityEngine;
 
 
public enum JWheelType { Front, Back, All }
 
[System.Serializable]
public class WheelData {
    public WheelCollider col;
    public bool front;
}
 
/// <summary>
/// The car driver: the front wheels steer, accel above 0 drives the wheels that wheelDrive names
/// through the current gear, and accel below 0 brakes every wheel.
/// </summary>
public class JCar : MonoBehaviour {
 
    public JWheelType wheelDrive = JWheelType.Back;
    public WheelData[] wheels = new WheelData[0];
    // Gear 0 is reverse, so its ratio turns the wheels backwards; 1 and up are the forward gears.
    public float[] gearRatios = { -3f, 3f, 2f, 1.4f, 1f };
    public float maxTorque = 30;
    public float maxBrake = 100;
    public float maxSteer = 30;
    // The last input, kept for the route recorder.
    public float steer;
    public float accel;
    private int gear = 1;
    private float distance;
 
    public int CurrentGear {
        get { return gear; }
    }
 
    public float CurrentSpeed {
        get { return Vector3.Dot(rigidbody.velocity, transform.forward); }
    }
 
    public float TotalDistance {
        get { return distance; }
    }
 
    public bool MotorRunning {
        get { return accel != 0; }
    }
 
    public float MotorRPM {
        get {
            float rpm = 0;
            int driven = 0;
            foreach (WheelData data in wheels) {
                if (Driven(data)) {
                    rpm += data.col.rpm;
                    driven++;
                }
            }
            return driven == 0 ? 0 : Mathf.Abs(rpm / driven * gearRatios[gear]);
        }
    }
 
    public void ShiftUp() {
        if (gear < gearRatios.Length - 1)
            gear++;
    }
 
    public void ShiftDown() {
        if (gear > 0)
            gear--;
    }
 
    bool Driven(WheelData data) {
        return wheelDrive == JWheelType.All || data.front == (wheelDrive == JWheelType.Front);
    }
 
    public void HandleMotor(float steerInput, float accelInput) {
        steer = steerInput;
        accel = accelInput;
        foreach (WheelData data in wheels) {
            if (data.front)
                data.col.steerAngle = steer * maxSteer;
            data.col.motorTorque = accel > 0 && Driven(data) ? accel * gearRatios[gear] * maxTorque : 0;
            data.col.brakeTorque = accel < 0 ? -accel * maxBrake : 0;
        }
    }
 
    void FixedUpdate() {
        distance += CurrentSpeed * Time.deltaTime;
    }
}
