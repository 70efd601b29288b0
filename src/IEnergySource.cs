/// <summary>
/// Contract for an energy store that can be consumed, checked for an amount, and queried for full
/// or drained state.
/// </summary>
public interface IEnergySource {
    float Consume(float amount);
    bool HasEnergy(float amount);
    bool FullyCharged { get; }
    bool Drained { get; }
}
