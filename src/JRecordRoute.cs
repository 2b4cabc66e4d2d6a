using UnityEngine;
using System.Collections.Generic;
 
 
public class JCarPoint {
    public Vector3 pos;
    public Quaternion rot;
    public Vector3 vel;
    public float steer;
    public float accel;
    public int gear;
}
 
/// <summary>
/// Records its car every physics step, for the ghosts to replay.
/// </summary>
public class JRecordRoute : MonoBehaviour {
 
    public JCar car;
    private List<JCarPoint> history = new List<JCarPoint>();
 
    void FixedUpdate() {
        JCarPoint cp = new JCarPoint();
        cp.pos = car.transform.localPosition;
        cp.rot = car.transform.localRotation;
        cp.vel = car.rigidbody.velocity;
        cp.steer = car.steer;
        cp.accel = car.accel;
        cp.gear = car.CurrentGear;
        history.Add(cp);
    }
 
    /// <summary>
    /// The stamp of the newest record, -1 before the first.
    /// </summary>
    public int GetPos() {
        return history.Count - 1;
    }
 
    public bool IsValid(int stamp) {
        return stamp >= 0 && stamp < history.Count;
    }
 
    public JCarPoint GetHistory(int stamp) {
        return history[stamp];
    }
}
