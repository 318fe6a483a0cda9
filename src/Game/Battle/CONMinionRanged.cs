// A minion that stays where MGStage put it and shoots at the nearest monster in range (RangeAttack says with what).
public abstract class CONMinionRanged : CONCharacter
{
    public override void OnEnable()
    {
        base.OnEnable();

        setStatus(eCharacterStatus.Idle);
        NextState();
    }
}
