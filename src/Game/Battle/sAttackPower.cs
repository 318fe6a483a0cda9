/// <summary>
/// A pair of attack powers, _pPower and _mPower. zero is the default, and MGTeam.killDefeatedTeam
/// sends (float.MaxValue, 0) to finish off characters.
/// </summary>
[System.Serializable]
public struct sAttackPower
{
    public float _pPower;
    public float _mPower;

    public static readonly sAttackPower zero = new sAttackPower(0f, 0f);

    public sAttackPower(float inPPower, float inMPower)
    {
        _pPower = inPPower;
        _mPower = inMPower;
    }

    public sAttackPower(sAttackPower inPower)
    {
        _pPower = inPower._pPower;
        _mPower = inPower._mPower;
    }

    public override string ToString()
    {
        return string.Format("({0}, {1})", _pPower, _mPower);
    }
}
