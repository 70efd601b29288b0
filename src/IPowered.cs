/// <summary>
/// Exposes the energy source that powers an object.
/// </summary>
public interface IPowered {
    IEnergySource Energy { get; }
}
