/*
 * Moves any rigidbody entering the trigger to dest's position. The body keeps its own height plus
 * 0.1.
 */
using UnityEngine;
 
 
public class JTeleport : MonoBehaviour {
 
    public Transform dest;
 
    void OnTriggerEnter(Collider colInfo) {
        Vector3 newPos = dest.position;
        newPos.y = colInfo.attachedRigidbody.transform.position.y + 0.1f;
        colInfo.attachedRigidbody.transform.position = newPos;
    }
}
