/*
 * Exposes its object's world position as a target through Target().
 */
using UnityEngine;
 
 
public class JFinish : MonoBehaviour {
 
    public Vector3 Target() {
        return transform.position;
    }
}
