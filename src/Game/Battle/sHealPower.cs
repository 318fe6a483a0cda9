/// <summary>
/// A heal amount whose _type says how _hPower is read; zero is a zero Value.
/// </summary>
[System.Serializable]
public struct sHealPower
{
    public float _hPower;
    public ePowerType _type;

    public static readonly sHealPower zero = new sHealPower(0f, ePowerType.Value);

    public sHealPower(float inPower, ePowerType inType)
    {
        _hPower = inPower;
        _type = inType;
    }
}
