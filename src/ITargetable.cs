/// <summary>
/// A positioned object that reports whether it is currently a valid target.
/// </summary>
public interface ITargetable : IPosition {
    bool ValidTarget { get; }
}
