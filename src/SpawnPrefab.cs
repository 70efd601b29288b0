/*
 * When triggered, instantiates the prefab. With spawnWorld set it keeps the prefab's own placement
 * and has no parent; otherwise it appears at this object's position with no rotation, as a sibling
 * of this object.
 */
using UnityEngine;

public class SpawnPrefab : Triggerable
{
    public GameObject prefab;

    public bool spawnWorld = true;

    public override void Trigger()
    {
        GameObject newObj;
        if (spawnWorld )
        {
            newObj = Instantiate(prefab);
        }
        else
        {
            newObj = Instantiate(prefab, transform.position, Quaternion.identity);
            newObj.transform.SetParent(transform.parent);
        }
    }
}
