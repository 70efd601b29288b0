/*
 * Holds a target object and a ray emitter transform set in the inspector.
 */
using UnityEngine;

public class TrackObject : MonoBehaviour
{
    public GameObject target;
    public Transform rayEmitter;



    void LateUpdate()
    {
    }
}
