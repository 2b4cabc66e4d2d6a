/*
 * Replays a recorded run from JRecordRoute. Activate places the car at the start stamp and shows
 * it, or destroys it if that stamp is invalid. Each physics step then copies the next recorded
 * pose and velocity, moves the gearbox one gear toward the recorded gear, and passes the recorded
 * steering and throttle to HandleMotor. Once endPos is passed, the car is destroyed.
 */
using UnityEngine;
 
 
public class JGhostCar : JCar {
 
    public JRecordRoute playback;
    public int playbackPos;
    public int endPos;
 
    public void Activate(int startStamp, int endStamp) {
        playbackPos = startStamp;
        endPos = endStamp;
        if (playback.IsValid(playbackPos)) {
            JCarPoint cp = playback.GetHistory(playbackPos);
            transform.localPosition = cp.pos;
            transform.localRotation = cp.rot;
            gameObject.SetActiveRecursively(true);
        } else {
            Destroy(gameObject);
        }
    }
 
    void FixedUpdate() {
        if (playback == null)
            return;
        if (playbackPos > endPos) {
            Destroy(gameObject);
            return;
        }
        JCarPoint cp = playback.GetHistory(playbackPos++);
 
        transform.localPosition = cp.pos;
        transform.localRotation = cp.rot;
        rigidbody.velocity = cp.vel;
 
        if (cp.gear > CurrentGear) {
            ShiftUp();
        } else if (cp.gear < CurrentGear) {
            ShiftDown();
        }
 
        HandleMotor(cp.steer, cp.accel);
		
    }
}
