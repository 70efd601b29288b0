/*
 * Two quality options: use the script's own values or limit them to the quality setting.
 */
namespace DigitalRuby.ThunderAndLightning
{
    public enum LightningBoltQualitySetting
    {
        UseScript,
        LimitToQualitySetting
    }
}
