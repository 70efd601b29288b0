/*
 * Stores an energy amount kept between zero and max that can be consumed or charged. It raises
 * OnEnergyChanged with the old amount only when a call actually changes it.
 */
using UnityEngine;

public class Energy : MonoBehaviour, IEnergySource, IChargable, IEnergyStateNotifier
{
    public float energy = 100f;
    public float max = 100f;

    public event EnergyChanged OnEnergyChanged;

    public float Consume(float amount )
    {
        float oldEnergy = energy;
        // Never takes more than is stored: consuming 30 from 20 takes and returns 20, leaving
        // zero.
        float consumed = Mathf.Min(amount, energy);
        energy -= consumed;
        if (energy < 0)
        {
            energy = 0;
        }
        if (oldEnergy != energy )
        {
            // Raised only on a real change.
            OnEnergyChanged?.Invoke(this, oldEnergy);
        }
        return consumed;
    }
    
    public bool HasEnergy(float amount )
    {
        return energy >= amount;
    }

    public float ChargeFactor => energy / max;

    public void Charge(float amount)
    {
        float oldEnergy = energy;
        energy += amount;
        // Clamps at max, so charging a full store changes nothing and raises no event.
        if (energy > max )
        {
            energy = max;
        }
        if (oldEnergy != energy)
        {
            OnEnergyChanged?.Invoke(this, oldEnergy);
        }
    }

    public bool FullyCharged => energy == max; 

    public bool Drained => energy == 0f;
}
