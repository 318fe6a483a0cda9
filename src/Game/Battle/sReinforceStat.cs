// Tower reinforcement bonuses (MyCharacterData.initReinforceData).
[System.Serializable]
public struct sReinforceStat
{
    /// <summary>
    /// Only _reinforceAttackMaxCount is an int; the other ten fields are floats. A default instance
    /// has every field at zero, and the struct has no members besides these fields.
    /// </summary>
    public int _reinforceAttackMaxCount;
    public float _reinforceAttackRange;
    public float _reinforceRange;
    public float _reinforceRangeEnd;
    public float _reinforceAfterDelay;
    public float _reinforceSlowVelRate;
    public float _reinforceSlowTime;
    public float _reinforceStunTime;
    public float _reinforceKnockBackDist;
    public float _reinforceDotDurTime;
    public float _reinforceDotPower;
}
