/*
 * Applies crowd-control and timed effects to one entity. Hit records arrive through addBD into a
 * queue that Update drains, and RunCC dispatches each one by hit type. A type that is not yet
 * active is stored in _myHitCCDic and its same-named coroutine is started by reflection; a type
 * that is already active is stopped and restarted through breakRoutine. Each effect coroutine
 * loops until its _breakRoutine flag is set, either by its own timer or landing check or by
 * breakRoutine, and then calls ExitCC. ExitCC removes the entry, restores color, and either chains
 * the next hit or returns the character to Move.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Reflection;


public class CONSkillCC : MonoBehaviour {

    /// <summary>
    /// Incoming hits wait here until the next Update, so effects begin on the frame after addBD
    /// rather than inside the caller.
    /// </summary>
    Queue<BaseHitData> _myHitQueue;

    StringBuilder _sb;

    StringBuilder _sbSub;

    /// <summary>
    /// Holds one active record per hit type. An entry's presence means that type's coroutine is
    /// running, and the coroutines read their parameters from it.
    /// </summary>
    Dictionary<eHitType, BaseHitData> _myHitCCDic;

    /// <summary>
    /// A stop flag for each type, polled by the effect loops; setting it true ends that loop on its
    /// next frame.
    /// </summary>
    Dictionary<eHitType, bool> _breakRoutine;

    public CONEntity _myEn;

    CatchData _catData;

    StunHitData _stunData;

    SlowHitData _slowData;

    DotHitData _dotData;

    KnockBackData _kbData;

    WorkScheduler _myScheduler;

    InvincibleData _invinData;

    StatBDData _statBuffDebuffData;

    void Awake()
    {
        _myScheduler = new WorkScheduler(this);

        _sb = new StringBuilder();

        _sbSub = new StringBuilder();

        _myHitQueue = new Queue<BaseHitData>();

        _myHitCCDic = new Dictionary<eHitType, BaseHitData>();

        _breakRoutine = new Dictionary<eHitType, bool>();

        // Seeds a false flag for each type from 0 up to Max - 1, so the indexer reads in the
        // coroutines and in breakRoutine always find a key.
        for (int i = 0; i < (int)eHitType.Max; i++)
        {
            _breakRoutine.Add((eHitType)i, false);
        }
    }

    void OnEnable()
    {
        // A re-enabled entity starts with no active effects recorded.
        _myHitCCDic.Clear();
    }

    void Update()
    {
        _myScheduler.Update();

        if (_myHitQueue.Count > 0)
        {
            for (int i = 0; i < _myHitQueue.Count; i++)
            {
                RunCC(_myHitQueue.Dequeue());
            }
        }
    }

    public void addBD(BaseHitData inData)
    {
        _myHitQueue.Enqueue(inData);
    }

    IEnumerator breakRoutine(BaseHitData inData)
    {
        // Asks the running coroutine for this type to stop, then waits one frame so it can reach
        // ExitCC and remove its entry.
        _breakRoutine[inData._hitType] = true;

        yield return null;

        _sbSub.Remove(0, _sbSub.Length);
        _sbSub.Append( inData._hitType.ToString());

        BaseHitData dt;
        // Restarts only if the old entry is gone by now; if it is still present after the frame,
        // the new data is not applied.
        if (!_myHitCCDic.TryGetValue(inData._hitType, out dt))
        {
            Debug.Log("=== inData._hitType : " + inData._hitType.ToString());
            ((CONCharacter)_myEn).changeColor(inData._hitColor);
            if (!_myHitCCDic.ContainsKey(inData._hitType))
            {
                _myHitCCDic.Add(inData._hitType, inData);
            }

            // Looks up the private coroutine named after the hit type, for example Stun, and
            // starts it with the new record already stored.
            MethodInfo methodInfo = this.GetType().GetMethod(_sbSub.ToString(), BindingFlags.Instance | BindingFlags.NonPublic);
            StartCoroutine((IEnumerator)methodInfo.Invoke(this, null));
        }

     
    }

    public void RunCC(BaseHitData inData)
    {
        // Bosses ignore every hit record here, including any chained follow-ups.
        if (_myEn is CONBoss)
        {
            return;
        }

        // While the character is caught, incoming hits are dropped entirely, so another hit cannot
        // interrupt or refresh a Catch.
        if (((CONCharacter)_myEn).getStatus() == eCharacterStatus.Catch)
        {
            return;
        }

        _sb.Remove(0, _sb.Length);
        _sb.Append(inData._hitType.ToString());

        // None and Normal have no effect coroutine, so they go straight to the follow-up handling
        // below.
        if (inData._hitType != eHitType.None && inData._hitType != eHitType.Normal)
        {
            BaseHitData dt;
            if (!_myHitCCDic.TryGetValue(inData._hitType, out dt))
            {
                ((CONCharacter)_myEn).changeColor(inData._hitColor);
                _myHitCCDic.Add(inData._hitType, inData);
                // Each type that reaches here needs a private parameterless IEnumerator method
                // with exactly the type's name. The entry is added first because the coroutine
                // reads its data back from _myHitCCDic at its start.
                MethodInfo methodInfo = this.GetType().GetMethod(_sb.ToString(), BindingFlags.Instance | BindingFlags.NonPublic);
                StartCoroutine((IEnumerator)methodInfo.Invoke(this, null));

            }

            else
            {
                // When the same type is already active, it is restarted with the new data rather
                // than stacking a second coroutine.
                StartCoroutine(breakRoutine(inData));

            }
        }

        // Start follow-ups are applied now, recursively, and Update follow-ups go to the
        // scheduler; Exit follow-ups wait for ExitCC.
        if (inData._nextData._nextType == eNextHit.Start)
        {
            RunCC(inData._nextData._nextData);
        }
        else if (inData._nextData._nextType == eNextHit.Update)
        {
            _myScheduler.runSchedule(inData._nextData);
        }
    }

    void ExitCC(eHitType inType)
    {
        BaseHitData dt;
        if (_myHitCCDic.TryGetValue(inType, out dt))
        {
            _myHitCCDic.Remove(inType);

        }
        // No entry means nothing was active for this type, so color and status are left alone.
        if(dt == null)
        {
            return;
        }
        ((CONCharacter)_myEn).changeColor(eHitColor.None);

        if (dt._nextData._nextType == eNextHit.Exit)
        {
            RunCC(dt._nextData._nextData);
        }
        else if (dt._nextData._nextType == eNextHit.None)
        {
            // Heal ends without touching status, and a Stun that is still running keeps the
            // character from being set back to Move.
            if(dt._hitType != eHitType.Heal && !_myHitCCDic.ContainsKey(eHitType.Stun))
                ((CONCharacter)_myEn).setStatus(eCharacterStatus.Move);
        }
    }

    IEnumerator Heal()
    {
        yield return null;


        ExitCC(eHitType.Heal);

    }

    IEnumerator Catch()
    {
        // The flag is reset first because breakRoutine may have left it true, which would
        // otherwise end the new loop at once; every effect coroutine begins the same way.
        _breakRoutine[eHitType.Catch] = false;

        _catData = (CatchData)_myHitCCDic[eHitType.Catch];

        // Stops movement for the catch. Catch status also makes RunCC drop further hits until
        // CatchOut.
        _myEn._myVelocity = Vector3.zero;

        float catchTime = _catData._catchTime;

        ((CONCharacter)_myEn).setStatus(eCharacterStatus.Catch);
        while (!_breakRoutine[eHitType.Catch])
        {

            catchTime -= Time.deltaTime;

            if (catchTime < 0f)
            {
                _breakRoutine[eHitType.Catch] = true;
            }

            yield return null;
        }
        ((CONCharacter)_myEn).setStatus(eCharacterStatus.CatchOut);

        ExitCC(eHitType.Catch);

    }

    IEnumerator Invincible()
    {

       _breakRoutine[eHitType.Invincible] = false;

        _invinData = (InvincibleData)_myHitCCDic[eHitType.Invincible];

        float time = _invinData._duration;

        Debug.LogWarning("=======무적 상태 시작");

        while (!_breakRoutine[eHitType.Invincible])
        {
            time -= Time.deltaTime;

            if(time < 0f)
            {
                _breakRoutine[eHitType.Invincible] = true;
            }

            yield return null;
        }

        Debug.LogWarning("무적 상태 끝=========");

        ExitCC(eHitType.Invincible);
    }


    IEnumerator KnockBack()
    {
        _breakRoutine[eHitType.KnockBack] = false;

        // A stunned character keeps its Stun status, so the knockback does not override it.
        if(((CONCharacter)_myEn).getStatus() != eCharacterStatus.Stun)
            ((CONCharacter)_myEn).setStatus(eCharacterStatus.Damage);

        _kbData = (KnockBackData)_myHitCCDic[eHitType.KnockBack];

        float direction = 1f;

        // Pushes heroes toward negative x and every other team toward positive x.
        if (_myEn._myTeam == eTeam.Hero) { direction = -1f; }

        // Horizontal speed is double the distance, and halved again for champions: a distance of 3
        // on a hero gives -6, or -3 for a champion.
        float kbDist = _kbData._knockBackDist * 2f * direction;

        if(((CONCharacter)_myEn)._monType.Equals(eMonType.Champ))
        {
            kbDist = kbDist / 2f;
        }

        // Launches upward at a quarter of gravity's magnitude. Gravity must be negative for the
        // loop below to bring the entity down; for example, gravity -20 gives an initial vertical
        // speed of 5.
        _myEn._myVelocity = new Vector3(kbDist, Environments._gravity * -1f * 0.5f * 0.5f, 0f);

        while (!_breakRoutine[eHitType.KnockBack])
        {
            _myEn._myVelocity = new Vector3(_myEn._myVelocity.x, _myEn._myVelocity.y + Environments._gravity * Time.deltaTime, _myEn._myVelocity.z);

            // The loop ends only once the entity is falling and at or below the Y it was spawned
            // at, so the upward phase cannot end it.
            if (_myEn._myVelocity.y < 0f)
            {
                if (_myEn._myTransform.position.y <= _myEn._myGeneratedYPos)
                {
                    _breakRoutine[eHitType.KnockBack] = true;
                }
            }

            yield return null;
        }

        _myEn._myVelocity = Vector3.zero;

        if (((CONCharacter)_myEn).getStatus() != eCharacterStatus.Stun)
            ((CONCharacter)_myEn).setStatus(eCharacterStatus.DamageOut);

        // Snaps back to the spawn Y, because the last frame can end below it.
        _myEn._myTransform.position = new Vector3(_myEn._myTransform.position.x, _myEn._myGeneratedYPos, _myEn._myTransform.position.z);

        ExitCC(eHitType.KnockBack);
    }

    IEnumerator Airborne()
    {
        _breakRoutine[eHitType.Airborne] = false;

        if (((CONCharacter)_myEn).getStatus() != eCharacterStatus.Stun)
            ((CONCharacter)_myEn).setStatus(eCharacterStatus.Damage);

        // Same launch as knockback, but with no horizontal speed.
        _myEn._myVelocity = new Vector3(0f, Environments._gravity * -1f * 0.5f * 0.5f, 0f);


        while (!_breakRoutine[eHitType.Airborne])
        {
            _myEn._myVelocity = new Vector3(_myEn._myVelocity.x, _myEn._myVelocity.y + Environments._gravity * Time.deltaTime, _myEn._myVelocity.z);
        

            if (_myEn._myVelocity.y < 0f)
            {
                if (_myEn._myTransform.position.y <= _myEn._myGeneratedYPos)
                {
                    _breakRoutine[eHitType.Airborne] = true;
                }
            }

            yield return null;
        }

        _myEn._myVelocity = Vector3.zero;

        ((CONCharacter)_myEn).setStatus(eCharacterStatus.DamageOut);

        _myEn._myTransform.position = new Vector3(_myEn._myTransform.position.x, _myEn._myGeneratedYPos, _myEn._myTransform.position.z);

        ExitCC(eHitType.Airborne);
    }

    IEnumerator Stun()
    {
        _breakRoutine[eHitType.Stun] = false;

        _stunData = (StunHitData)_myHitCCDic[eHitType.Stun];

        float stunTime = _stunData._stunTime;
        
        // Champions are stunned for half the time, so 2 seconds becomes 1.
        if(((CONCharacter)_myEn)._monType.Equals(eMonType.Champ))
        {
            stunTime = stunTime / 2f;
        }

        _myEn._myVelocity = Vector3.zero;
        ((CONCharacter)_myEn).setStatus(eCharacterStatus.Stun);
        while(!_breakRoutine[eHitType.Stun])
        {

            stunTime -= Time.deltaTime;

            if (stunTime < 0f)
            {
                _breakRoutine[eHitType.Stun] = true;
            }

            yield return null;
        }

        ((CONCharacter)_myEn).setStatus(eCharacterStatus.StunOut);
        ExitCC(eHitType.Stun);
       
    }
    
    IEnumerator Dot()
    {
        _breakRoutine[eHitType.Dot] = false;

        _dotData = (DotHitData)_myHitCCDic[eHitType.Dot];

        float hitTime = _dotData._dotDurTime;

        float perTime = 0f;

        // Splits total damage evenly over the duration in seconds: 50 physical damage over 5
        // seconds deals 10 per tick.
        sAttackPower perDot = new sAttackPower(_dotData._attackPower._pPower / hitTime, _dotData._attackPower._mPower / hitTime);

        CONCharacter myChar = (CONCharacter)_myEn;

        while (!_breakRoutine[eHitType.Dot])
        {
            hitTime -= Time.deltaTime;

            perTime += Time.deltaTime;

            // A tick fires each time more than one second has built up, so damage lands roughly
            // once per second.
            if(perTime > 1f)
            {
                // On a dead character the tick timer is not reset, but the loop still ends when
                // the duration runs out.
                if(myChar.getStatus() != eCharacterStatus.Death && myChar.getStatus() != eCharacterStatus.DeathAway)
                {
                    myChar.getDamage(perDot);

                    Global.playParticle(ePrefabs.Fx_PurplePoison, new Vector3(myChar.getCenter().x, myChar.getCenter().y,
                        myChar._myTransform.position.z));
                    perTime = 0f;
                }
             
            }

            if (hitTime < 0f)
            {
                _breakRoutine[eHitType.Dot] = true;
            }

            yield return null;
        }


        ExitCC(eHitType.Dot);

    }

    IEnumerator StatUpDown()
    {
        _breakRoutine[eHitType.StatUpDown] = false;

        // The delta is added when the effect starts and the same delta is subtracted on exit, so
        // the record must not change while the effect runs.
        _statBuffDebuffData = (StatBDData)_myHitCCDic[eHitType.StatUpDown];

        float duration = _statBuffDebuffData._duration;

        ((CONCharacter)_myEn)._myCharDt._myDeltaStat = ((CONCharacter)_myEn)._myCharDt._myDeltaStat + _statBuffDebuffData._myDeltaStat;

        while (!_breakRoutine[eHitType.StatUpDown])
        {
            duration -= Time.deltaTime;

            if (duration < 0f)
            {
                _breakRoutine[eHitType.StatUpDown] = true;
            }

            yield return null;
        }

        ((CONCharacter)_myEn)._myCharDt._myDeltaStat = ((CONCharacter)_myEn)._myCharDt._myDeltaStat - _statBuffDebuffData._myDeltaStat;

        ExitCC(eHitType.StatUpDown);
    }

    IEnumerator Slow()
    {
        _breakRoutine[eHitType.Slow] = false;

        _slowData = (SlowHitData)_myHitCCDic[eHitType.Slow];

        // Overwrites the move-speed delta with base speed times the rate, so speed 4 and rate 0.5
        // give 2. The exit below sets the delta back to zero, not to any earlier value.
        float hitTime = _slowData._slowTime;

       ((CONCharacter)_myEn)._myCharDt._myDeltaStat._deltaMoveSpeed = ((CONCharacter)_myEn)._myCharDt.getMoveSpeed() * _slowData._slowVelRate;

        while(!_breakRoutine[eHitType.Slow])
        {
            hitTime -= Time.deltaTime;

            if(hitTime < 0f)
            {
                _breakRoutine[eHitType.Slow] = true;
            }

            yield return null;
        }
        // 돌려놓는다
        ((CONCharacter)_myEn)._myCharDt._myDeltaStat._deltaMoveSpeed = 0f;

        ExitCC(eHitType.Slow);

    }
}
