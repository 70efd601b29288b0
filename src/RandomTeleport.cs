/*
 * Every delay seconds, moves the object to a random height between minY and maxY.
 */
using UnityEngine;

public class RandomTeleport : MonoBehaviour
{
    public float minY;
    public float maxY;
    public float delay;

    private float time;

    private void Update()
    {
        time += Time.deltaTime;
        if (time > delay)
        {
            var pos = transform.position;

            pos.y = Mathf.Lerp(minY, maxY, Random.value);

            transform.position = pos;

            // Subtracting the delay keeps the leftover time. With delay 1, a frame ending at 1.2
            // leaves 0.2 toward the next jump.
            time -= delay;
        }
    }
}
