/*
 * Camera projection choices: automatic, perspective, orthographic in the XY or XZ plane, or
 * unknown.
 */
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
    public enum CameraMode
    {
        Auto,
        Perspective,
        OrthographicXY,
        OrthographicXZ,
        Unknown
    }
}
