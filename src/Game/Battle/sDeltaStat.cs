// Changes to a character's stats by buffs and debuffs; added on and taken off again.
[System.Serializable]
public struct sDeltaStat
{
    public float _deltaMoveSpeed;
    public float _deltaAttackDamage;
    public float _deltaRange;
    public float _deltaRangeEnd;
    public int _deltaAttackMaxCount;
    public float _deltaAttackDelay;
    public float _deltaAttackAfterDelay;
    public float _deltaAttackDelayRandom;
    public float _deltaHP;
    public float _deltaMagicDamage;
    public float _deltaArmor;
    public float _deltaMagicResist;
    public float _deltaCriticalRate;
    public float _deltaCriticalDamage;
    public float _deltaHPRegen;

    /// <summary>
    /// Stacks one set of deltas onto a running total. Taking the same set off later with minus
    /// restores the int field exactly, while float fields can keep tiny rounding drift.
    /// </summary>
    public static sDeltaStat operator +(sDeltaStat a, sDeltaStat b)
    {
        return combine(a, b, 1);
    }

    public static sDeltaStat operator -(sDeltaStat a, sDeltaStat b)
    {
        return combine(a, b, -1);
    }

    /// <summary>
    /// a and b arrive by value, so changing a here leaves the caller's operand untouched. sign 1
    /// adds b field by field and -1 subtracts it; for example, move speed 0.5 minus a 0.2 slow
    /// gives 0.3. Every field must appear below, or it is neither added nor removed.
    /// </summary>
    static sDeltaStat combine(sDeltaStat a, sDeltaStat b, int sign)
    {
        a._deltaMoveSpeed += sign * b._deltaMoveSpeed;
        a._deltaAttackDamage += sign * b._deltaAttackDamage;
        a._deltaRange += sign * b._deltaRange;
        a._deltaRangeEnd += sign * b._deltaRangeEnd;
        a._deltaAttackMaxCount += sign * b._deltaAttackMaxCount;
        a._deltaAttackDelay += sign * b._deltaAttackDelay;
        a._deltaAttackAfterDelay += sign * b._deltaAttackAfterDelay;
        a._deltaAttackDelayRandom += sign * b._deltaAttackDelayRandom;
        a._deltaHP += sign * b._deltaHP;
        a._deltaMagicDamage += sign * b._deltaMagicDamage;
        a._deltaArmor += sign * b._deltaArmor;
        a._deltaMagicResist += sign * b._deltaMagicResist;
        a._deltaCriticalRate += sign * b._deltaCriticalRate;
        a._deltaCriticalDamage += sign * b._deltaCriticalDamage;
        a._deltaHPRegen += sign * b._deltaHPRegen;
        return a;
    }
}
