// Stat bonuses from equipment, talents and skins (MyCharacterData.SetAbilData).
[System.Serializable]
public struct sItemStat
{
    public float _itemAttackDamage;
    public float _itemHpPercent;
    public float _itemAttackRange;
    public float _itemMoveSpeed;
    public float _itemAttackMaxCount;
    public float _itemAttackSpeed;
    public float _itemSkillDamage;
    public float _itemSkillCost;
    public float _itemSkillCoolTime;

    public void Clear()
    {
        // Assigning a default struct to this zeroes every field in one step, so Clear needs no
        // change when a field is added.
        this = new sItemStat();
    }
}
