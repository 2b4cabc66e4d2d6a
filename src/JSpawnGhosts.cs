/*
 * Each DoSpawn call records the recorder's current position. From the second call on, it clones
 * the ghost template to replay the span since the previous call.
 */
using UnityEngine;
 
 
public class JSpawnGhosts : MonoBehaviour {
 
    public JGhostCar original;
    public JRecordRoute record;
 
    private int lastSaved = -1;
 
    void Spawn(int startStamp, int endStamp) {
        JGhostCar ngc = (JGhostCar)Instantiate(original);
        ngc.Activate(startStamp, endStamp);
    }
 
    public void DoSpawn() {
        int nextSave = record.GetPos();
        if (lastSaved >= 0) {
            Spawn(lastSaved, nextSave);
        }
        lastSaved = nextSave;
    }
}
