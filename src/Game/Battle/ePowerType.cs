/// <summary>
/// Whether a power such as sHealPower's _hPower is a Rate or a Value.
/// </summary>
public enum ePowerType
{
    Rate,
    Value
}
