/*
 * Drains the linked Energy by drainRate per second every frame.
 */
using UnityEngine;

public class EnergyDrainer : MonoBehaviour
{
    public Energy energy;
    public float drainRate;

    private void Update()
    {
        energy.Consume(drainRate * Time.deltaTime);
    }
}
