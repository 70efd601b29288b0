/// <summary>
/// A positioned, targetable object that is told which source struck it.
/// </summary>
public interface ILightningTarget : ITargetable, IPosition {
    void OnStrike(ILightningSource src);
}
