/*
 * Receives a game object's particle collision events together with a collision count.
 */
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
    public interface ICollisionHandler
    {
        void HandleCollision(GameObject obj, ParticleCollisionEvent[] collision, int collisionCount);
    }
}
