using System.Text;
using Spine;
using UnityEngine;

// Base of a hero's skill; sits on the hero. Holds the cost, cool time and damage rate (CONHero.SetSkillData)
// and moves the hero from SkillReady to Skill to SkillOut at the ends of those animations.
public class CONSkill : MonoBehaviour
{
    protected CONHero _myCONHero;
    protected StringBuilder _sb;

    public float _skillDetectRange;
    public int _hitMaxCount;
    public float _attackRatePerSkillLv;

    public float _attackRate;
    public float _skillCost;
    public float _skillCoolTime;
    public float _curSkillCoolDown;

    public virtual void Awake()
    {
        _myCONHero = GetComponentInParent<CONHero>();
        _sb = new StringBuilder();
    }

    public virtual void OnEnable()
    {
        _curSkillCoolDown = 0f;
    }

    public virtual void Update()
    {
        if (_curSkillCoolDown > 0f)
        {
            _curSkillCoolDown -= Time.deltaTime;
        }
    }

    public virtual void EventToSkill(TrackEntry trackEntry, Spine.Event e)
    {
        switch (_myCONHero.getStatus())
        {
            case eCharacterStatus.SkillReady:
                if (e.Data.Name.Equals("AniEnd_SkillReady"))
                {
                    _myCONHero.setStatus(eCharacterStatus.Skill);
                }
                break;
            case eCharacterStatus.Skill:
                if (e.Data.Name.Equals("AniEnd_Skill"))
                {
                    _myCONHero.setStatus(eCharacterStatus.SkillOut);
                }
                break;
        }
    }

    // Runs the coroutine skill0<idx> of the skill.
    public virtual void activeSkill(int idx, bool bOnOff)
    {
        _sb.Remove(0, _sb.Length);
        _sb.AppendFormat("skill0{0}", idx);
        StartCoroutine(_sb.ToString());
    }

    public virtual eHitType getSkillType()
    {
        return eHitType.None;
    }

    // The skill has fired: the cool time starts and the hero's battle button is told.
    public void skillDone()
    {
        _curSkillCoolDown = _skillCoolTime;
        GameSceneClass._gMGGame._gHeroManager.skillDone(_myCONHero._myKind, _myCONHero._myTeam);
    }
}
