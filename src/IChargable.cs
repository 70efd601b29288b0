/// <summary>
/// Energy-change callback type, and an interface for objects that accept an amount of charge.
/// </summary>
public delegate void EnergyChanged(IEnergySource source, float oldValue);

public interface IChargable {
    void Charge(float amount);
}
