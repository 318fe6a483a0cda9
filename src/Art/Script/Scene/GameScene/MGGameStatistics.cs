/*
 * Collects game events sent through sendMessage and handles all queued ones in one batch per
 * frame. Depending on its data type, each Team2 character death may grant a gem, boss boxes or
 * champion boxes. Every such death also counts toward the wave kill total and can spawn WP
 * pickups. Deaths handled in the same batch count as simultaneous kills, and checkWP turns them
 * into bonus WP pickups using a table of count ranges. Awake keeps the first instance across scene
 * loads, and initData resets the per-run counters and drops pending messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class MGGameStatistics : MonoBehaviour
{
    StringBuilder _mySb;
    Vector3 _stPos;

    public static MGGameStatistics _instance;
    Queue<sGSD> _msgQueue;
    List<CONEntity> _senderList;
    int _userTeamKillCount;
    /// <summary>
    /// Deaths handled in the current batch; reset at the start of every checkMsgs.
    /// </summary>
    int _killSameTimeCount;

    public int _nowWpCount;

    public static MGGameStatistics instance
    {
        get {
            if (_instance == null)
            {
                // Falls back to a hidden, unsaved GameObject when the scene has no such component,
                // so the getter never returns null.
                _instance = FindObjectOfType(typeof(MGGameStatistics)) as MGGameStatistics;

                if (_instance == null)
                {
                    var obj = new GameObject();
                    obj.hideFlags = HideFlags.HideAndDontSave;
                    _instance = obj.AddComponent<MGGameStatistics>();
                }
            }
            return _instance;
        }
    }

    void Awake(){

        if (_instance == null){
            _instance = this;
            DontDestroyOnLoad (gameObject);
        } else {
            // A later copy destroys its own GameObject, which leaves the first instance as the one
            // in use.
            Destroy(gameObject);
        }

        _msgQueue = new Queue<sGSD>();
        _senderList = new List<CONEntity>();
        _mySb = new StringBuilder();
    }

    public void initData()
    {
        _nowWpCount = 0;
        _userTeamKillCount = 0;
        _msgQueue.Clear();
    }

    void Update()
    {
        if (_msgQueue.Count > 0) checkMsgs();
    }

    void checkMsgs()
    {
        _killSameTimeCount = 0;
        _senderList.Clear();

        // Drains everything queued since the last frame, so deaths reported in the same frame form
        // one batch for checkWP.
        while (_msgQueue.Count > 0)
        {
            sGSD nowSGSD = _msgQueue.Dequeue();
            // The data type is looked up for every message, using the sender's kind name.
            string nowType = DBLoader.GetCharacterBasicData(nowSGSD._senderObj.ToString()).Type;

            if (nowSGSD._msg == eMsg.CharacterDeath && nowSGSD._senderTeam == eTeam.Team2)
            {
                if (nowType == "Monster")
                {
                    if (!Global._bDuringChampMode)
                    {
                        // Random.Range(1, 1000) gives 1 to 999, and gemDrop is the rate times ten.
                        // A rate of 5 therefore drops a gem when the roll is 50 or less, about 5
                        // percent of the time.
                        int nowRand = UnityEngine.Random.Range(1, 1000);
                        float gemDrop = DBLoader.itemEtcDts[0].MonGemRate * 10.0f;

                        if (nowRand <= gemDrop)
                        {
                            // The gem comes from the first table row whose wave range contains the
                            // current wave index. A wave index at or past the last row's WaveStart
                            // uses the last row, and setting a to max ends the loop. itemInt stays
                            // 0 when nothing matches, and then no gem is given.
                            int itemInt = 0;

                            // 몬스터 보석
                            for (int a = 0, max = DBLoader.GetGemBoxMaxCount(); a < max; ++a)
                            {
                                int nowWaveStart = DBLoader.GetGemBoxData(a).WaveStart;
                                int nowWaveEnd = DBLoader.GetGemBoxData(a).WaveEnd;
                                int count = DBLoader.GetGemBoxData(a).GemNo.Count;

                                if (UserData._myWaveData.idx >= nowWaveStart && UserData._myWaveData.idx <= nowWaveEnd)
                                {
                                    itemInt = DBLoader.GetGemBoxData(a).GemNo[UnityEngine.Random.Range(0, count)];
                                    a = max;
                                }

                                // 마지막 인덱스도 체크
                                if (UserData._myWaveData.idx >= DBLoader.GetGemBoxData(max - 1).WaveStart)
                                {
                                    itemInt = DBLoader.GetGemBoxData(max - 1).GemNo[UnityEngine.Random.Range(0, DBLoader.GetGemBoxData(max - 1).GemNo.Count)];
                                    a = max;
                                }
                            }

                            if (itemInt != 0)
                            {
                                // Capacity is 20 plus 25 per storage count. With a storage count
                                // of 2, a gem is added only while fewer than 70 are held.
                                if (20 + 25 * UserItemData._gemStorageCnt - UserItemData._myGemList.Count > 0)
                                {
                                    Item item = new Item();
                                    item._iNo = itemInt;
                                    item._rating = 1;
                                    item._slotIdx = Util.GetItemSlotNo(UserItemData._myGemList);
                                    item._newIcon = true;
                                    item._unknown = false;
                                    UserItemData._myGemList.Add(item);

                                    // 드랍 보석 이펙트 보여자.
                                    CONEntity entityVO = GameSceneClass._gMGPool.createObj(ePrefabs.MonGetItem, nowSGSD._senderEn._myTransform.position);
                                    entityVO.transform.localScale = new Vector3(1f, 1f, 1f);
                                    entityVO.GetComponent<MonGetItem>().GetItem(item._iNo, 1);

                                    UserItemData._newGem = 1;
                                    UserItemData.SaveData();
                                    GameSceneClass._gGameUiRoot._gemCnt++;
                                    GameSceneClass._gGameUiRoot.UpdateText();
                                }
                                else
                                {
                                    // The flag makes the full-storage popup appear once instead of
                                    // on every later drop.
                                    if (!GameSceneClass._gGameUiRoot._maxGem)
                                    {
                                        GameSceneClass._gGameUiRoot._maxGem = true;
                                        GameSceneClass._gGameUiRoot.OnStorageMaxPopup();
                                    }
                                }
                            }
                        }
                    }
                }

                if(nowType == "Boss")
                {
                    if (!Global._bDuringChampMode)
                    {
                        //보스 처치 보상 박스
                        //최대치 체크
                        if (UserItemData._myItemBoxList.Count >= Util.GetBoxStorageCnt())
                        {
                            if (!GameSceneClass._gGameUiRoot._maxBox)
                            {
                                GameSceneClass._gGameUiRoot._maxBox = true;
                                GameSceneClass._gGameUiRoot.OnStorageMaxPopup();
                            }
                        }
                        else
                        {

                            // Both box numbers stay 0 if no table row matches.
                            int[] bossBoxInt = new int[2];

                            // 보스 상자
                            for (int a = 0, max = DBLoader.GetBossBoxMaxCount(); a < max; ++a)
                            {
                                int nowWaveStart = DBLoader.GetBossBoxData(a).WaveStart;
                                int nowWaveEnd = DBLoader.GetBossBoxData(a).WaveEnd;

                                // The first row whose range holds the wave index wins. A row with
                                // WaveEnd -1 also stops the search and uses the last row's boxes.
                                if (UserData._myWaveData.idx >= nowWaveStart && UserData._myWaveData.idx <= nowWaveEnd)
                                {
                                    bossBoxInt[0] = DBLoader.GetBossBoxData(a).BoxNo1;
                                    bossBoxInt[1] = DBLoader.GetBossBoxData(a).BoxNo2;
                                    a = max;
                                }

                                if (nowWaveEnd == -1)
                                {
                                    bossBoxInt[0] = DBLoader.GetBossBoxData(max - 1).BoxNo1;
                                    bossBoxInt[1] = DBLoader.GetBossBoxData(max - 1).BoxNo2;
                                    a = max;
                                }
                            }

                            Item item = null;
                            for (int a = 0; a < 2; ++a)
                            {
                                Item boxItem = new Item();
                                int itemInt = bossBoxInt[a];
                                boxItem._iNo = itemInt;
                                boxItem._newIcon = true;
                                // _idx is the box's position in the list, read before the add.
                                boxItem._idx = UserItemData._myItemBoxList.Count;
                                UserItemData._myItemBoxList.Add(boxItem);
                                
                                UserItemData._waveGetItem.Add(boxItem);
                                // After the loop, item is the second box, which the effect shows
                                // with a count of 2.
                                item = boxItem;
                            }

                            //박스 이펙트
                            CONEntity entityVO = GameSceneClass._gMGPool.createObj(ePrefabs.MonGetItem, nowSGSD._senderEn._myTransform.position);
                            entityVO.transform.localScale = new Vector3(1f, 1f, 1f);
                            entityVO.GetComponent<MonGetItem>().GetItem(item._iNo, 2);

                            UserItemData._newBox = 1;
                            UserItemData.SaveData();
                            GameSceneClass._gGameUiRoot.UpdateText();
                        }
                    }
                }
                if(nowType == "Champ")
                {
                    //최대치 체크
                    if (UserItemData._myItemBoxList.Count - 1 + UserData._selectChampData.DropBoxEa >= Util.GetBoxStorageCnt())
                    {
                        if (!GameSceneClass._gGameUiRoot._maxBox)
                        {
                            GameSceneClass._gGameUiRoot._maxBox = true;
                            GameSceneClass._gGameUiRoot.OnStorageMaxPopup();
                        }
                    }
                    else
                    {

                        Item item = null;

                        // A rolled index past the end of DropBoxList falls back to box number 11.
                        // Every box in this drop gets the same number.
                        int rnd = Util.GetRandomRange(UserData._selectChampData.DropBoxRate);
                        int itemInt = 11;
                        if (UserData._selectChampData.DropBoxList.Count - 1 >= rnd)
                        {
                            itemInt = UserData._selectChampData.DropBoxList[rnd];
                        }

                        for (int a = 0; a < UserData._selectChampData.DropBoxEa; ++a)
                        {
                            Item boxItem = new Item();
                            boxItem._iNo = itemInt;
                            boxItem._newIcon = true;
                            boxItem._idx = UserItemData._myItemBoxList.Count;
                            UserItemData._myItemBoxList.Add(boxItem);

                            UserItemData._waveGetItem.Add(boxItem);
                            item = boxItem;
                        }

                        //박스 이펙트
                        CONEntity entityVO = GameSceneClass._gMGPool.createObj(ePrefabs.MonGetItem, nowSGSD._senderEn._myTransform.position);
                        entityVO.transform.localScale = new Vector3(1f, 1f, 1f);
                        entityVO.GetComponent<MonGetItem>().GetItem(item._iNo, UserData._selectChampData.DropBoxEa);

                        UserItemData._newBox = 1;
                        UserItemData.SaveData();
                        GameSceneClass._gGameUiRoot.UpdateText();
                    }
                }
                // Kills are counted for every Team2 death message, whatever the type and whether
                // or not a reward was given.
                _userTeamKillCount++;
                _killSameTimeCount++;

                // Every tenth kill of the run (10, 20, ...) drops one WP pickup at the victim.
                if(_userTeamKillCount % 10 == 0)
                {
                    Global.genWPObj(nowSGSD._senderEn._myTransform.position);
                }

                _senderList.Add(nowSGSD._senderEn);

                // Outside champion mode, reaching the wave's monster count ends the wave by
                // defeating Team2.
                if (_userTeamKillCount >= GameSceneClass._gMGGame._gWaveManager.monMaxNumInWave && !Global._bDuringChampMode)
                {
                    GameSceneClass._gMGGame._gStageManager.defeatMessage(eTeam.Team2);
                    GameSceneClass._gMGGame._gTeamManager.killDefeatedTeam(eTeam.Team2);
                }
            }
        }

        checkWP();
    }

    public void sendMessage(sGSD inData)
    {
        _msgQueue.Enqueue(inData);
    }

    /// <summary>
    /// Looks up bonus WP for the number of kills in this batch; if several table rows match, the
    /// last one wins. Example: 3 kills and a row covering 3 to 4 with bonus 2 spawn two pickups,
    /// one at the first victim's x and one 0.5 to its left.
    /// </summary>
    void checkWP()
    {
        int nowWP = 0;

        if (_killSameTimeCount > 0)
        {
            for (int a = 0; a < DBLoader.bonusWPDts.Count; a++)
            {
                if (_killSameTimeCount >= DBLoader.bonusWPDts[a].CountFrom && _killSameTimeCount <= DBLoader.bonusWPDts[a].CountTo)
                {
                    nowWP = DBLoader.bonusWPDts[a].BounsWP;
                }
            }
        }

        if (nowWP > 0)
        {
            //점수 올리기
            _stPos = _senderList[0]._myTransform.position;

            for (int a = 0; a < nowWP; a++)
            {
                Global.genWPObj(new Vector3(_stPos.x - a * 0.5f, _stPos.y, _stPos.z));
            }
        }
    }

    /// <summary>
    /// Kill count since the last initData.
    /// </summary>
    public int checkKillMonster()
    {
        return _userTeamKillCount;
    }
}
