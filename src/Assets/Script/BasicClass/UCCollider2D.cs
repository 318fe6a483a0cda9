/*
 * A custom box collider owned by an entity, with its center offset and size measured from the
 * entity's transform. initCol registers it with the shared collision manager under a tag taken
 * from its name and its team. For attack, heal and own-touch colliders it then starts a per-frame
 * coroutine that tests against every collider registered under the matching target tag. Each
 * collider keeps a dictionary of the colliders it is touching. On first contact or on separation,
 * both entities are told and both dictionaries are updated, so enter and exit callbacks fire only
 * when contact changes. Disabling clears the dictionary and unregisters from the manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class UCCollider2D : MonoBehaviour
{
    // 내 이름이 곧 내 역할을 대변한다.

    public string _colName;

    /// <summary>
    /// Offset of the box center from _positionStdTs, as the gizmo draws it.
    /// </summary>
    public Vector2 _colPos;

    public Vector2 _colSize;

    /// <summary>
    /// Set by OnEnable and cleared by RemoveData; initCol starts checking only while this is true.
    /// </summary>
    public bool _bOnOff;

    public CONEntity _myEn;

    public eCollisionTag _myColTag;

    /// <summary>
    /// Colliders now in contact with this one. Entries are only ever added with the value true.
    /// </summary>
    public Dictionary<UCCollider2D, bool> _colTargetDic;
    public List<UCCollider2D> _delList;

    public int _myColId;

    /// <summary>
    /// Transform the offset is measured from, taken from the owning entity.
    /// </summary>
    public Transform _positionStdTs;

    /// <summary>
    /// Tag of the manager list this collider scans, chosen in setTags.
    /// </summary>
    eCollisionTag _myTargetTag;

    bool _bCollide;
    public UCCollider2D _targetCol;

    /// <summary>
    /// Keeps the startCheck loop running; set only for attack, heal and TouchMy tags.
    /// </summary>
    bool _bCheckStart;

    void Awake()
    {
        _colTargetDic = new Dictionary<UCCollider2D, bool>();
        _delList = new List<UCCollider2D>();
    }


    /// <summary>
    /// Order matters: the owner and tags must be set before registering, because the manager stores
    /// colliders by _myColTag.
    /// </summary>
    public void addEntityCol(CONEntity inEn)
    {
        _myEn = inEn;
        _positionStdTs = _myEn._myTransform;
        setTags();
        GameSceneClass._gColManager.addColList(_myColTag, this);
        

    }

    /// <summary>
    /// Registers the collider and decides whether it actively scans; colliders with other tags are
    /// only found by scanners.
    /// </summary>
    public void initCol(CONEntity inEn)
    {
        addEntityCol(inEn);

        if(_myColTag == eCollisionTag.AttackTeam1 || _myColTag == eCollisionTag.AttackTeam2 || 
            _myColTag == eCollisionTag.TouchMy
            || _myColTag == eCollisionTag.HealTeam1 || _myColTag == eCollisionTag.HealTeam2)
        {
            _bCheckStart = true;
        }

        /** 
         * 광역 캐릭터(파이어로켓)
         * 특정 사정거리보다 넓은 탐색콜라이더를 적용해야 하는 경우 
         */
        if(_myColTag == eCollisionTag.AttackTeam1 || _myColTag == eCollisionTag.AttackTeam2)
        {
            // Only for kinds 1100 up to 2999. Widens the owner's attack collider, which need not
            // be this one, to 2.5 times the attack range while keeping its height; for example, a
            // range of 4 gives a width of 10.
            if((int)_myEn._myKind >= 1100 && (int)_myEn._myKind < 3000)
            { //캐릭터인 경우에만
                ((CONCharacter)_myEn)._attackCol._colSize = 
                    new Vector2(((CONCharacter)_myEn)._attackRange * 2.5f
                    , ((CONCharacter)_myEn)._attackCol._colSize.y);
            }
        }
        

        if (_bOnOff && _bCheckStart) StartCoroutine(startCheck());
    }

    /// <summary>
    /// Re-enabling only sets the flag; registering and starting the scan happen in initCol.
    /// </summary>
    public void OnEnable()
    {
        _bOnOff = true;
    }

    public void RemoveData()
    {
        _colTargetDic.Clear();//충돌검사 타겟리스트 지우기
        _bOnOff = false;
        // The manager can already be gone during teardown; then only local state is cleared.
        if (GameSceneClass._gColManager == null) return; //it makes error after editing!
        GameSceneClass._gColManager.removeColList(_myColTag, this);
    }

    void OnDisable()
    {
        RemoveData();
    }


    /// <summary>
    /// 충돌Dictionary리스트에 추가하고 충돌이 있었는지 알려준다.
    /// </summary>
    public bool addColList(UCCollider2D inCol)
    {
        // TryGetValue sets isColValue to the stored true when present, or to false when missing.
        // The method therefore returns true only when inCol was newly added.
        bool isColValue = true;

        if(!_colTargetDic.TryGetValue(inCol,out isColValue))
        {
            _colTargetDic.Add(inCol, true);
        }

        return !isColValue;
    }

    /// <summary>
    /// 충돌Dictionary리스트에서 삭제하고 충돌이 있었는지 알려준다.
    /// </summary>
    public bool removeColList(UCCollider2D inCol)
    {
        // Returns true only when inCol was present and has been removed.
        bool isColValue = false;
        if (_colTargetDic.TryGetValue(inCol, out isColValue))
        {
            _colTargetDic.Remove(inCol);
        }

        return isColValue;
    }




    IEnumerator startCheck()
    {
        

        while(_bCheckStart)
        {
            // The count is read again on each pass, and indexing assumes the manager holds a list
            // for _myTargetTag.
            for(int i = 0; i< GameSceneClass._gColManager._colList[_myTargetTag].Count ; i++)
            {
                _targetCol = GameSceneClass._gColManager._colList[_myTargetTag][i];
                _bCollide = false;

                {
                    //충돌체크
                    _bCollide = GameSceneClass._gColManager.isCollided(this, _targetCol);
                    if (_bCollide)
                    {
                        //add, 그리고 첫 충돌이면 OnCustomCollision()
                        if(!bColWithMe(_targetCol))
                        {
                            _myEn.OnCustomCollision(_targetCol);
                            addColList(_targetCol);

                            //상대 엔티티에게도 충돌접촉을 알려준다.
                            _targetCol._myEn.OnCustomCollision(this);
                            _targetCol.addColList(this);
                        }
                    }
                    else//충돌이 아님
                    {
                        // Separation is reported only for pairs that were touching, and both
                        // records are cleared.
                        if (bColWithMe(_targetCol))
                        {
                            //remove()후, 충돌중이었다가 지금 처음 나가는 것이면 ColisionOut()
                            _myEn.OnCustomCollisionOut(_targetCol);
                            removeColList(_targetCol);

                            _targetCol._myEn.OnCustomCollisionOut(this);
                            _targetCol.removeColList(this);
                        }
                    }
                }
            }// i


            // One full scan of the target list per frame.
            yield return null;
        }//while


    }

    /// <summary>
    /// Presence in the dictionary is the only test, since stored values are always true.
    /// </summary>
    bool bColWithMe(UCCollider2D inCol)
    {
        bool retColWithMe = false;
        if( _colTargetDic.TryGetValue(inCol, out retColWithMe))
        {//충돌검사 리스트에 있으면
            retColWithMe = true;//아직 충돌중이면 true
        }

        return retColWithMe;
    }



    /// <summary>
    /// Chooses the role from an exact match on _colName; any team other than Team1 gets the team 2
    /// tag. Unknown names get None.
    /// </summary>
    void setTags()
    {
        if(_colName.Equals("AttackCollider"))
        { // 자신의 충돌체가 공격범위 콜라이더인 경우
            if(_myEn._myTeam == eTeam.Team1 ) _myColTag = eCollisionTag.AttackTeam1;
            else _myColTag = eCollisionTag.AttackTeam2;
        }
        else if (_colName.Equals("BeHitCollider"))
        { // 자신의 충돌체가 피격영역인 경우
            if (_myEn._myTeam == eTeam.Team1) _myColTag = eCollisionTag.BeHitTeam1;
            else _myColTag = eCollisionTag.BeHitTeam2;
        }
        else if(_colName.Equals("EntityTouchCol"))
        { // 자신의 충돌체가 타 엔티티의 터치감지 콜라이더인 경우
            _myColTag = eCollisionTag.TouchEn;
        }
        else if(_colName.Equals("MyTouchCol"))
        { // 자신의 충돌체가 자신의 터치감지 콜라이더인 경우
            _myColTag = eCollisionTag.TouchMy;
        }
        else if(_colName.Equals("HealCollider"))
        { // 자신의 충돌체가 힐감지 콜라이더입니다.
            if (_myEn._myTeam == eTeam.Team1) _myColTag = eCollisionTag.HealTeam1;
            else _myColTag = eCollisionTag.HealTeam2;
        }
        else _myColTag = eCollisionTag.None;//검사타겟 태그


        // Attack colliders scan the enemy team's hit areas, heal colliders scan their own team's,
        // and TouchMy scans TouchEn. Every other tag scans None.
        switch (_myColTag)
        {
            case eCollisionTag.AttackTeam1:
                _myTargetTag = eCollisionTag.BeHitTeam2;
                break;

            case eCollisionTag.AttackTeam2:
                _myTargetTag = eCollisionTag.BeHitTeam1;
                break;

            case eCollisionTag.HealTeam2:
                _myTargetTag = eCollisionTag.BeHitTeam2;
                break;

            case eCollisionTag.HealTeam1:
                _myTargetTag = eCollisionTag.BeHitTeam1;
                break;

            case eCollisionTag.TouchMy:
                _myTargetTag = eCollisionTag.TouchEn;
                break;

            default:
                _myTargetTag = eCollisionTag.None;
                break;
        }

    }

    /// <summary>
    /// Draws the box around the transform position plus offset, colored by tag; untagged colliders
    /// are drawn transparent.
    /// </summary>
    void OnDrawGizmos()
    {
        if (_myColTag == eCollisionTag.AttackTeam1) Gizmos.color = Color.red;
        else if (_myColTag == eCollisionTag.AttackTeam2) Gizmos.color = Color.magenta;
        else if (_myColTag == eCollisionTag.BeHitTeam1) Gizmos.color = Color.green;
        else if (_myColTag == eCollisionTag.BeHitTeam2) Gizmos.color = Color.blue;
        else if (_myColTag == eCollisionTag.HealTeam1) Gizmos.color = Color.yellow;
        else if(_myColTag == eCollisionTag.HealTeam2) Gizmos.color = Color.yellow;
        else
            Gizmos.color = new Color(1, 1, 1, 0);


        if (_positionStdTs != null)
        {
            Vector3 pos = _positionStdTs.position;

            Gizmos.DrawWireCube(new Vector3(pos.x + _colPos.x, _positionStdTs.position.y + _colPos.y, _positionStdTs.position.z), new Vector3(_colSize.x, _colSize.y, 1));
        }

    }



}
