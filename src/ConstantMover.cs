using UnityEngine;

public class ConstantMover : MonoBehaviour
{
    public float speed = 10;
    public float speedY;
    public bool invert;

    // Update is called once per frame
    void Update()
    {
        // invert flips both axes; speeds are units per second, independent of frame rate.
        transform.position += new Vector3(Time.deltaTime * speed, Time.deltaTime * speedY, 0) * (invert ? -1 : 1);
    }
}
