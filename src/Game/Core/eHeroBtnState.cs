// Battle hero button states (UIHeroBtnBattle).
public enum eHeroBtnState
{
    None,
    SummonAble,
    SummonCooling,
    SummonUnable,
    SkillAble,
    SkillCooling,
    SkillUnable,
    DuringSkill
}
