/*
 * On start, activates the objects one by one with delay seconds between each. Null entries are
 * skipped but still take a delay step.
 */
using System.Collections;
using UnityEngine;

public class DelayedEnable : MonoBehaviour
{
    public GameObject[] objects;
    public float delay = 0f;

    private void Start()
    {
        StartCoroutine(EnableObjects());
    }

    IEnumerator EnableObjects()
    {
        foreach (GameObject o in objects)
        {
            if (o != null )
            {
                o.SetActive(true);
            }
            yield return new WaitForSeconds(delay);
        }
    }
}
