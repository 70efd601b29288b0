/// <summary>
/// Strike callback type, with separate events for good and poor lightning strikes.
/// </summary>
public delegate void StrikeEvent(ILightningSource src);

public interface ILightningStrikeNotifier {
    event StrikeEvent OnGoodStrike;
    event StrikeEvent OnPoorStrike;
}
