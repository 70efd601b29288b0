/*
 * Draws a bolt from this source's position to the target's position, but only when the base strike
 * returns true.
 */
using UnityEngine;
using DigitalRuby.ThunderAndLightning;

public class VisualLightningSource : PoweredLightningSource {
    public LightningBoltPrefabScript boltMaker;

    public override bool Strike(ILightningTarget target) {
        if (base.Strike(target)) {
            boltMaker.Trigger(position, target.position);
            return true;
        }
        
        return false;
    }
}
