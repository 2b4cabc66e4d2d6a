/*
 * Points a speedometer needle at CurrentSpeed times factor, and turns odometer digit wheels to
 * show TotalDistance.
 */
using UnityEngine;
 
 
public class JDisplaySpeed : MonoBehaviour {
 
    public JCar car;
    public Transform[] dials;
    public float factor = 1.2f;
 
    void Start(){}
 
    void Update() {
        transform.localRotation = Quaternion.Euler(0, car.CurrentSpeed * factor, 0);
 
        // The last two digits become a carry, which rolls each wheel partway while the wheels
        // below it show 9. For example, 1999 gives carry 99, so wheel 0 sits at 9.99 steps and
        // wheel 1 at 1.99.
        int distance = (int)car.TotalDistance;
        if (distance < 0)
            distance = 100000000 + distance;
        int carry = distance % 100;
        distance /= 100;
        for (int i = 0; i < dials.Length; i++) {
            int val = distance % 10;
            float angle = (val + carry * 0.01f) * 36;
            if (val < 9)
                carry = 0;
            distance /= 10;
            dials[i].localRotation = Quaternion.Euler(-angle, 0, 0);
        }
    }
}
