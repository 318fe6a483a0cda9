/*
 * Runs a hero's melee area skill at a point in front of the hero. During Skill status,
 * EventToSkill reacts to three Spine events. Skill_Direction1 spawns a cross-slash effect once,
 * Skill_Direction2 only marks itself as seen, and Skill_Shoot starts skill00 once per cast.
 * skill00 scales attack power and spawns a wide-area attack at the point from getExplosionPos.
 * activeSkill also clears the effect flags, so the next cast can show the effects again.
 */
using UnityEngine;
using System.Collections;

public class CONSkillDrock : CONSkill
{

    public Vector2 _exploCenter;

    public float _exploRange;

    public Vector2 _shotPos;

    BaseHitData _bhData;

    /// <summary>
    /// These flags limit the direction events to one effect each per cast.
    /// </summary>
    bool _bEffFirstDone;

    bool _bEffSecondDone;

    public float _healRange;

    public float _healRate;
    
    public float _healRatePerLv;
    // Use this for initialization
    public override void Awake()
    {
        base.Awake();

        _bhData = new BaseHitData();
        _bhData._hitType = eHitType.Normal;
        _bhData._nextData._nextType = eNextHit.None;

        _bhData._hitMaxCount = _hitMaxCount;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        _myCONHero._mySkillDetectRange = _skillDetectRange;
    }

    public override void EventToSkill(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        base.EventToSkill(trackEntry, e);

        eCharacterStatus charStatus = _myCONHero.getStatus();


        if (charStatus == eCharacterStatus.Skill)
        {
            if(!_bEffFirstDone)
            {
                if(e.Data.Name.Equals("Skill_Direction1"))
                {
                    // Uses the same forward point as the attack, so the effect lines up with where
                    // damage lands.
                    Vector3 pos = getExplosionPos();
                    GameSceneClass._gMGPool.createObj(ePrefabs.Fx_CrossSlash, pos);

                    _bEffFirstDone = true;
                }
            }

            if(!_bEffSecondDone)
            {
                if(e.Data.Name.Equals("Skill_Direction2"))
                {
                    _bEffSecondDone = true;
                }
            }

            // 샷 하는 스킬의 경우 샷 타이밍이 마지막에 설정되어 있음을 전제로 함
            if (e.Data.Name.Equals("Skill_Shoot"))
            {
                if (!_myCONHero._bSkillShot)
                {
                    MGSound._instance.playEff("effect_hero_skillMelee", 1f, false);
                    activeSkill(0, true);

                    _myCONHero._bSkillShot = true;
                }
            }
        }
    }

    public override void activeSkill(int idx, bool bOnOff)
    {
        _sb.Remove(0, _sb.Length);
        _sb.AppendFormat("skill0{0}", idx);
        StartCoroutine(_sb.ToString());


        // Cleared after the coroutine has been started, so the next cast can trigger the direction
        // events again.
        _bEffFirstDone = false;
        _bEffSecondDone = false;
    }

    IEnumerator skill00()
    {

        _bhData._attackPower = new sAttackPower(_myCONHero.getAttackPower()._pPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f),
            _myCONHero.getAttackPower()._mPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f));


        Vector3 pos = getExplosionPos();

        // The area is sized twice: first by setSize with the inspector center and range, then with
        // a fixed 6 by 6 passed to shootWide.
        CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, pos);
        ((CONWAatk)arrEn).setSize(_exploCenter, new Vector2(_exploRange, _exploRange));
        ((CONWAatk)arrEn).shootWide(pos, _myCONHero._myTeam, _bhData, ePrefabs.None, Vector2.zero, new Vector2(6f,6f));
        GameSceneClass._gMGPool.createObj(ePrefabs.Fx_CrossSlashHit, _myCONHero._myTransform.position);

        skillDone();

        yield return null;
    }

    IEnumerator skill01()
    {

        yield return null;
    }

    IEnumerator skill02()
    {

        yield return null;
    }

    private Vector3 getExplosionPos()
    {
        // Offsets the hero's center along x by the detect range. It goes forward when localScale.x
        // is exactly 1 and backward otherwise, so center x 2 and range 3 give 5, or -1 when
        // flipped.
        Vector3 ret = Vector3.zero;

        Vector3 scale = _myCONHero._myTransform.localScale;

        if (scale.x == 1f)
        {
            ret = new Vector3(_myCONHero.getCenter().x + _skillDetectRange, _myCONHero.getCenter().y, _myCONHero.getCenter().z);
        }

        else
        {
            ret = new Vector3(_myCONHero.getCenter().x - _skillDetectRange, _myCONHero.getCenter().y, _myCONHero.getCenter().z);
        }

        return ret;
    }

    public override eHitType getSkillType()
    {
        return eHitType.Normal;
    }

}
