using UnityEngine;

// A team's gate (BaseBlank). It stands still; when its HP runs out that team has lost the wave.
public class CONBoss : CONCharacter
{
    bool _bSendDefeat;

    public override void OnEnable()
    {
        base.OnEnable();
        _bSendDefeat = false;
    }

    public override void Update()
    {
        base.Update();

        if (_myTeam == eTeam.Team1)
        {
            GamePlayData._castleCurHp = Mathf.Max(_myCurHP, 0f);
        }
    }

    // Full HP (gate level and enhance) for a new wave.
    public void restoreMyHp()
    {
        _myCharDt.initEnhanceHp(UserData._myGateData.enhanceLv);
        _myCurHP = _myCharDt.getHP();
        GamePlayData._castleMaxHp = _myCurHP;
        GamePlayData._castleCurHp = _myCurHP;
        _bSendDefeat = false;

        if (_beHitColliderObj != null && !_beHitColliderObj.activeSelf)
        {
            _beHitColliderObj.SetActive(true);
            _beHitCol.addEntityCol(this);
        }
    }

    // The gate faces the enemy side.
    public void checkMyDirection()
    {
        _myTransform.localScale = new Vector3(_myTeam == eTeam.Team2 ? -1f : 1f, 1f, 1f);
    }

    public override bool beHit(CONEntity inOppoEn, BaseHitData inData)
    {
        bool bDeath = base.beHit(inOppoEn, inData);

        if (_myCurHP <= 0f && !_bSendDefeat)
        {
            _bSendDefeat = true;
            GameSceneClass._gMGGame._gStageManager.defeatMessage(_myTeam);
            GameSceneClass._gMGGame._gTeamManager.killDefeatedTeam(_myTeam);
        }
        return bDeath;
    }
}
