/*
 * A positioned lightning source with a power value that strikes a target and returns a success
 * flag.
 */
using UnityEngine;

public interface ILightningSource : IPosition {
    bool Strike(ILightningTarget target);

    float Power { get; }
}
