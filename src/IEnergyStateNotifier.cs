/*
 * Exposes an event raised with an energy source and its previous energy value.
 */
using UnityEngine;

public interface IEnergyStateNotifier {
    event EnergyChanged OnEnergyChanged;
}
