using UnityEngine;

// The HP bar over a character (a pooled child of it): _barTs is scaled to the share of HP left.
public class CONHpGauge : CONEntity
{
    public Transform _barTs;

    CONCharacter _myChar;

    public void InitHp(CONCharacter inChar)
    {
        _myChar = inChar;
        setHp(inChar._myCharDt.getHP(), inChar._myCurHP);
    }

    public void setHp(float inMaxHp, float inCurHp)
    {
        float rate = inMaxHp > 0f ? Mathf.Clamp01(inCurHp / inMaxHp) : 0f;
        _barTs.localScale = new Vector3(rate, 1f, 1f);
    }

    public override void Update()
    {
        base.Update();

        if (_myChar != null)
        {
            setHp(_myChar._myCharDt.getHP(), _myChar._myCurHP);
        }
    }
}
