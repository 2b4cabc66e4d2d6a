/*
 * Turns an arrow toward the finish target in the car's frame, ignoring height. It keeps its last
 * rotation within about 0.32 units of the target.
 */
using UnityEngine;
 
 
public class JShowDirection : MonoBehaviour {
 
    public JFinish finish;
    public JCar car;
 
    void Update() {
        Vector3 dif = finish.Target() - car.transform.position;
        dif.y = 0;
        if (dif.sqrMagnitude < 0.1)
            return;
        transform.rotation = Quaternion.LookRotation(dif) * Quaternion.Inverse(car.transform.rotation);
    }
}
