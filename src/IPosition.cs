/*
 * Exposes a Vector3 position for anything that has a location.
 */
using UnityEngine;

public interface IPosition {
    Vector3 position { get; }
}
