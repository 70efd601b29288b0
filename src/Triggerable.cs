/*
 * Calls the subclass's Trigger once at Start when autoTrigger is set.
 */
using UnityEngine;

public abstract class Triggerable : MonoBehaviour {
    public bool autoTrigger;
    
    public abstract void Trigger();
    
    protected virtual void Start() {
        if (autoTrigger) {
            Trigger();
        }
    }
}
