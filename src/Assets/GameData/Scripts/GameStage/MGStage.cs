/*
 * Builds and runs one battle stage. The constructor sets the spawn bounds from the camera, then
 * creates both team bases, the bowmen, towers, heroes and the sword, bomb and catapult minions,
 * and keeps them in fixed-size arrays on this object. startWave or startChampWave readies
 * per-battle buffs and starts play. defeatMessage records the losing team and pays rewards once
 * per reset, then Update lets checkWinTeam wait CHANGE_SCENE_TIME seconds before it shows the
 * result and saves progress. Level-up and hero add or remove calls fill or refresh the same arrays
 * between battles, and most other state lives in static classes such as UserData, Global and
 * GameSceneClass.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Derives from nothing, so Unity does not drive it; Update runs only when something calls it each
/// frame, and the post-battle countdown depends on that.
/// </summary>
public class MGStage
{
    /// <summary>
    /// Shared text buffer; every user clears it with Remove(0, Length) before appending.
    /// </summary>
    StringBuilder _sb;

    /// <summary>
    /// Distance from the camera x to each spawn bound; a camera at x = 2 gives bounds -12.07 and
    /// 16.07.
    /// </summary>
    public readonly float DEF_GEN_POS_X = 14.07f;
    /// <summary>
    /// Seconds checkWinTeam waits after a defeat is recorded before it runs the win or loss
    /// handling.
    /// </summary>
    private readonly float CHANGE_SCENE_TIME = 2f;
    public float _remainTimer;

    /// <summary>
    /// Set by defeatMessage; it blocks repeat rewards and lets checkWinTeam start counting down. It
    /// is cleared by initSubStage, initStageByAutoBattle and startChampWave.
    /// </summary>
    private bool _bDefeatCheckDone;
    /// <summary>
    /// Ensures the result handling in checkWinTeam runs only once per recorded defeat.
    /// </summary>
    private bool _bWinTeamDone;
    private float _changeSceneTime;

    /// <summary>
    /// checkWinTeam treats Team1 here as the player's loss and any other value as a victory.
    /// </summary>
    private eTeam _defeatTeam;
    
    /// <summary>
    /// The slot index is the eTeam value cast to int, both in BaseSetting and in getBaseEntity.
    /// </summary>
    public CONEntity[] _baseEn;           // 0:Team1 / 1:Team2
    /// <summary>
    /// Nine slots. loadBowMan fills them as three columns of three, and createOneBowMan picks the
    /// slot from the level modulo 9.
    /// </summary>
    public CONEntity[] _bowmanEn;         // 1 ~ 9
    /// <summary>
    /// Five slots. The slot index also picks the fixed position from GetFootManPos.
    /// </summary>
    public CONEntity[] _footManEn;        // 10 ~ 15
    /// <summary>
    /// Two slots; the second is created only once the level reaches 2.
    /// </summary>
    public CONEntity[] _bombmanEn;        // 16 ~ 17
    /// <summary>
    /// Two slots, filled the same way as the bomb slots.
    /// </summary>
    public CONEntity[] _catapultEn;       // 18 ~ 19
    /// <summary>
    /// The index matches UserData._myTowerDeckList and the eTowerSlot cast in createTower; entries
    /// of None leave their slot untouched.
    /// </summary>
    public CONEntity[] _equipTowerEn;     // 타워 슬롯 6개만큼 생성
    /// <summary>
    /// Five slots. createHeros fills them in deck order, addHero uses the first null slot and
    /// delHero nulls the slot it removes.
    /// </summary>
    public CONEntity[] _equipHeroEn;
    /// <summary>
    /// Decoration shown over the Team1 base; genBase deactivates the old one before it creates a
    /// new one.
    /// </summary>
    public CONCharacter _baseDeco;

    /// <summary>
    /// Rolled anew in setBattleReadyData before each battle.
    /// </summary>
    public bool _itemAutoMana;

    /// <summary>
    /// Set to true when checkWinTeam handles a victory.
    /// </summary>
    public bool _bVictory;
    public int _monAverageLevel;
    float _monAvgTemp;

    double _returnReward;
    /// <summary>
    /// Adds the gold from every waveClearReward call; nothing in this class clears it.
    /// </summary>
    public double _rewardGoldTemp = 0;
    /// <summary>
    /// Adds jewels the same way as _rewardGoldTemp.
    /// </summary>
    public int _victoryRewardJewel;

    public bool _bAutoInstOn;

    /// <summary>
    /// Reward table row that waveClearReward reads; it is always row 0 of DBLoader.rewardDts.
    /// </summary>
    private GameDataEditor.GDERewardData rewdDt;

    /// <summary>
    /// The arrays must exist before loadStageData and initSubStage run, because those methods write
    /// into them.
    /// </summary>
    public MGStage()
    {
        _sb = new StringBuilder();
        _changeSceneTime = CHANGE_SCENE_TIME;

        _baseEn = new CONEntity[2];
        _bowmanEn = new CONEntity[9];
        _footManEn = new CONEntity[5];
        _bombmanEn = new CONEntity[2];
        _catapultEn = new CONEntity[2];
        _equipTowerEn = new CONEntity[6];
        _equipHeroEn = new CONEntity[5];
        _bVictory = false;

        // Runs before initSubStage because genBase and loadBowMan position entities from
        // Environments._genPos1 and _genPos2.
        loadStageData();
        initSubStage();
    }

    public void Update()
    {
        checkWinTeam();
    }

    /// <summary>
    /// Creates the main camera only when none is stored yet, then derives both spawn bounds from
    /// its x position.
    /// </summary>
    void loadStageData()
    {
        if (GameSceneClass._gMainCamTs == null)
        {
            Debug.Log("======= 카메라 최초 생성");
            GameSceneClass._gMainCamTs = UnityEngine.Object.Instantiate(Global._prefabDic[ePrefabs.MainCamera]).transform;
            GameSceneClass._gMainCamTs.gameObject.name = ePrefabs.MainCamera.ToString();
            GameSceneClass._mainCam = GameSceneClass._gMainCamTs.GetComponent<Camera>();
        }

        // The block above creates a camera when it is absent, so this normally finds one. The
        // fixed ±DEF_GEN_POS_X fallback applies only if the camera is still null.
        if (GameSceneClass._gMainCamTs != null)
        {
            Debug.Log("======= 카메라가 존재한다면 세팅");
            Vector3 camPos = GameSceneClass._gMainCamTs.position;
            // With the camera at x = 0, _genPos1 = -14.07 and _genPos2 = 14.07.
            Environments._genPos1 = camPos.x - DEF_GEN_POS_X;
            Environments._genPos2 = GameSceneClass._gMainCamTs.position.x + DEF_GEN_POS_X;
        }
        else
        {
            Debug.Log("======= 카메라가 없다면 세팅");
            Environments._genPos1 = -DEF_GEN_POS_X;
            Environments._genPos2 = DEF_GEN_POS_X;
        }
    }

    /// <summary>
    /// Removes base attackers, deactivates any existing bases and creates fresh ones for both
    /// teams. Team2's base is hidden at once, and Team1's HP is restored afterwards. The cast to
    /// CONBoss requires the base prefab to be a CONBoss.
    /// </summary>
    public void BaseSetting()
    {
        GameSceneClass._gMGGame._gTeamManager.removeBaseAttackers();
        // i doubles as the eTeam value. genBase for Team2 runs last, so GamePlayData's castle HP
        // ends up holding that base's HP.
        for (int i = 0; i < 2; ++i)
        {
            if (_baseEn[i] != null) _baseEn[i].setActive(false);
            _baseEn[i] = genBase((eTeam)i);
        }
        _baseEn[1].setActive(false);
        ((CONBoss)_baseEn[0]).restoreMyHp();
    }

    /// <summary>
    /// Fully rebuilds the lobby stage. BaseSetting must run before loadBowMan, because loadBowMan
    /// reads _baseEn[0]'s z position. The flags are reset at the end so that the next defeat is
    /// processed again.
    /// </summary>
    public void initSubStage()
    {
        // Entity ids start again from 0 for this rebuild.
        Global._entityIdNumber = 0;
        GameSceneClass._gMGGame._gTeamManager.removeMinions(eTeam.Team1);
        GameSceneClass._gMGGame._gTeamManager.removeBaseAttackers();

        // BaseSetting clears base attackers again; the earlier call also handles the case where it
        // is reached another way.
        BaseSetting();
        loadBowMan();
        createTower();

        createHeros();

        loadMinion();

        _bDefeatCheckDone = _bWinTeamDone = false;
        _defeatTeam = eTeam.None;
        Global._bDuringStage = false;
        Global._bDuringChampMode = false;
    }

    /// <summary>
    /// Readies a repeat battle without rebuilding entities. It restores base HP, sends the footmen
    /// back to the base, switches the top bar and wave bar, resets the defeat flags and increments
    /// UserData._myAutoBalData.adsCount.
    /// </summary>
    public void initStageByAutoBattle()
    {
        ((CONBoss)_baseEn[0]).restoreMyHp();
        GameSceneClass._gMGGame._gTeamManager.removeBaseAttackers();
        setFootmanToBase();
        GameSceneClass._gTopBarUiRoot.gameObject.SetActive(true);
        GameSceneClass._gTopBarUiRoot._bossHpBarObj.SetActive(false);
        GameSceneClass._gGameUiRoot._waveBarObj.SetActive(true);
        _bDefeatCheckDone = _bWinTeamDone = false;
        _defeatTeam = eTeam.None;

        UserData._myAutoBalData.adsCount++;

        Global._bDuringStage = false;
    }


    /// <summary>
    /// The parameters are not read. The monster level is round(MonLvFreeSet +
    /// GetSumNfromM(MonLvFreeSet, idx - IFPlusIdx - 1) * MonLvRate); with MonLvFreeSet 10,
    /// MonLvRate 0.5 and a helper result of 5, that is round(12.5) = 12, since Math.Round rounds
    /// halves to even.
    /// </summary>
    public void startWave(int loadWave = -1, int mobLv = -1, int maxCnt = -1)
    {
        Environments._WAVE_DELAY_TIME = DBLoader.extraValDts[0].IFSpawnDelay;

        _monAverageLevel = (int)Math.Round(DBLoader.extraValDts[0].MonLvFreeSet + (Util.GetSumNfromM(DBLoader.extraValDts[0].MonLvFreeSet, UserData._myWaveData.idx - DBLoader.extraValDts[0].IFPlusIdx - 1) * DBLoader.extraValDts[0].MonLvRate));

        // Picks the next wave group before building the auto-wave data from it.
        GameSceneClass._gMGGame._gWaveManager.SetNextWaveGroupNum();
        GameSceneClass._gMGGame._gWaveManager.InitAutoWaveData();

        setBattleReadyData();

        // Normal waves always use this map name; the background changes only if a background
        // object exists.
        UserStageData._mapName = "BgStage001";
        if (GameSceneClass._mgBg != null)
        {
            GameSceneClass._mgBg.setSubStageBg(UserStageData._mapName);
        }
        // Set last, after all preparation is done.
        Global._bDuringStage = true;
    }

    /// <summary>
    /// Unlike startWave, this also resets the defeat flags and sets _bDuringChampMode. That flag
    /// makes checkWinTeam skip wave progress and makes waveClearReward use the champion reward
    /// list.
    /// </summary>
    public void startChampWave()
    {
        setBattleReadyData();

        UserStageData._mapName = "BgStage004";
        GameSceneClass._mgBg.setSubStageBg(UserStageData._mapName);

        // Default get
        GameSceneClass._gMGGame._gBossWaveManager.setDefaultChampWaveData();

        GameSceneClass._gMGChampAi.StartAi();

        _bDefeatCheckDone = _bWinTeamDone = false;
        _defeatTeam = eTeam.None;
        Global._bDuringChampMode = true;
    }

    /// <summary>
    /// Runs before each battle. It hides the win UI, rolls the auto-mana item, spends limited buff
    /// charges and reinitialises equipped heroes and footmen.
    /// </summary>
    private void setBattleReadyData()
    {
        GameSceneClass._gGameUiRoot.setWinUi(eTeam.None, false);

        _itemAutoMana = false;
        // Random.Range with int bounds excludes the maximum, so this is 1 to 100. With
        // _itemStartAutoManaPercent at 30, rolls 1 to 30 trigger, which is a 30% chance.
        int percent = UnityEngine.Random.Range(1, 101);
        if (percent <= UserItemData._itemBaseData._itemStartAutoManaPercent)
        {
            _itemAutoMana = true;
        }

        // One mana charge is spent only when the item roll failed and charges remain.
        if(!_itemAutoMana)
        {
            if(UserData._autoManaCnt > 0)
            {
                UserData.UpdateMana(-1);
            }
        }
        
        // 배속 설정 계산
        Debug.Log(UserData._currentSpeedRateIdx + "------------");
        // A speed charge is spent whenever the item speed is not exactly 2.5. When the last charge
        // is used, the speed index falls back to 1 and is saved. The check for speed 3 below is
        // separate, so both kinds of charge can be spent in the same battle.
        if (UserItemData._itemBaseData._itemGameSpeed != 2.5f && UserData._speed2Cnt > 0)
        {
            UserData.UpdateSpeed2(-1);

            if (UserData._speed2Cnt <= 0)
            {
                UserData._currentSpeedRateIdx = 1;
                PlayerPrefEx.setInt("_currentSpeedRateIdx", UserData._currentSpeedRateIdx);
            }
        }
        if (UserItemData._itemBaseData._itemGameSpeed != 3f && UserData._speed3Cnt > 0)
        {
            UserData.UpdateSpeed3(-1);

            if(UserData._speed3Cnt <= 0)
            {
                UserData._currentSpeedRateIdx = 1;
                PlayerPrefEx.setInt("_currentSpeedRateIdx", UserData._currentSpeedRateIdx);
            }
        }
        // Refreshed after the counters change so that the bar shows the remaining charges.
        GameSceneClass._gTopBarUiRoot._buffBarObj.refreshBuffInfo();

        // 장착된 용병들 사이즈 적용 - 장착하고 있는 용병만 초기화함.
        for (int i = 0; i < _equipHeroEn.Length; i++)
        {
            if (_equipHeroEn[i] != null)
            {
                // Precondition: every equipped hero kind has an entry in UserData._myHeroData.
                int heroLv = UserData._myHeroData[_equipHeroEn[i]._myKind]._myLv;
                int heroEnhaceLv = UserData._myHeroData[_equipHeroEn[i]._myKind]._enhanceLv;
                ((CONCharacter)GameSceneClass._gMGGame._gStageManager._equipHeroEn[i]).initChar(heroLv, heroEnhaceLv);
            }
        }

        // 기본 검사 생성 상태 초기화
        for (int i = 0; i < _footManEn.Length; i++)
        {
            // Null slots are skipped because fewer than five footmen may exist at low levels.
            if (_footManEn[i] != null)
                ((CONMinionHumanSword)_footManEn[i]).StartMoveStatus();
        }
    }

    public CONEntity getBaseEntity(eTeam inTeam)
    {
        return _baseEn[(int)inTeam];
    }

    public CONCharacter getBaseDecoEntity()
    {
        return _baseDeco;
    }

    public void defeatMessage(eTeam inDefeatTeam)
    {
        Debug.LogWarning("====== Call defeatMessage");
        // Only the first call after a reset counts; later calls return before any reward is
        // granted a second time.
        if (_bDefeatCheckDone)
        {
            return;
        }

        _defeatTeam = inDefeatTeam;

        GameSceneClass._gGameUiRoot.setWinUi(inDefeatTeam, true);
        waveClearReward(inDefeatTeam);
        // Set after the reward is paid, which also starts the countdown in checkWinTeam.
        _bDefeatCheckDone = true;

        // Ends the stage right away, while the result handling waits for the countdown.
        Global._bDuringStage = false;
    }

    /// <summary>
    /// Does nothing until a defeat is recorded. It then counts down with Time.deltaTime and, after
    /// CHANGE_SCENE_TIME seconds, applies the loss or victory exactly once, guarded by
    /// _bWinTeamDone.
    /// </summary>
    private void checkWinTeam()
    {
        if (!_bDefeatCheckDone)
        {
            return;
        }

        _changeSceneTime -= Time.deltaTime;
        if (_changeSceneTime <= 0f)
        {
            if (!_bWinTeamDone)
            {
                _changeSceneTime = CHANGE_SCENE_TIME;
                // A Team1 defeat is the player's loss: the result UI opens, the top bar hides, the
                // loss streak grows and the win streak resets.
                if (_defeatTeam == eTeam.Team1)
                {
                    GameSceneClass._gGameUiRoot._resultObj.SetActive(true);
                    GameSceneClass._gTopBarUiRoot.gameObject.SetActive(false);
                    UserData._myAutoBalData.lossCount += 1;
                    UserData._myAutoBalData.winCount = 0;
                    MGSound.instance.playEff(eSoundFile.effect_etc_lose.ToString());
                }
                else
                {
                    _bVictory = true;
                    if (!Global._bDuringChampMode)
                    {
                        // Wave progress advances only in normal mode; a champion victory skips
                        // this whole block.
                        UserData._myWaveData.idx += 1;

                        // Champion mode unlocks once the new wave index reaches ChampOpenVal, and
                        // the flag is stored in prefs as 1.
                        if (UserData._myWaveData.idx >= DBLoader.rewardDts[0].ChampOpenVal)
                        {
                            UserData._bChampModeOpen = 1;
                            PlayerPrefEx.setInt("_bChampModeOpen", UserData._bChampModeOpen);
                        }


                        // Because the test is >=, reaching a wave equal to the stored best also
                        // sends the rank request again.
                        if (UserData._myWaveData.idx >= UserData._myWaveData._myBestWaveIdx) {
                            UserData._myWaveData._myBestWaveIdx = UserData._myWaveData.idx;
                            GameSceneClass._gNetworkManager.Protocol_rank_set_wave_Req();
                        }
                        PlayerPrefEx.setClass("_myWaveData", UserData._myWaveData);
                        GameSceneClass._gNetworkManager.Protocol_log_game_wave_Req();

                        // a stage of the map is cleared; any other wave goes on as the infinity wave (NEXT WAVE of the result)
                        if (UserStageData._selectStage != null)
                        {
                            UserStageData._selectStage._clear = true;
                        }
                        else
                        {
                            UserStageData._ifIdx = UserData._myWaveData.idx - DBLoader.extraValDts[0].IFPlusIdx;
                            UserStageData._ifBsetIdx = Math.Max(UserStageData._ifBsetIdx, UserStageData._ifIdx);
                        }
                        UserStageData.SaveData();

                        UserData._myAutoBalData.winCount += 1;
                        UserData._myAutoBalData.lossCount = 0;
                    }

                    // Runs on every victory, champion mode included, and saves the auto-balance
                    // data. The loss branch changes the streaks without saving them here.
                    UserData._myAutoBalData.monAvgLevel = _monAvgTemp;
                    PlayerPrefEx.setClass("_myAutoBalData", UserData._myAutoBalData);
                    MGSound.instance.playEff(eSoundFile.effect_etc_win.ToString());
                }

                _bWinTeamDone = true;
            }
        }
    }

    /// <summary>
    /// Creates a BaseBlank 5.5 units inside the team's spawn bound, so with _genPos1 = -14.07 the
    /// Team1 base is at x = -8.57. It raises z by 5, initialises the base at the gate level and
    /// overwrites the castle HP globals and the lobby HP text on every call.
    /// </summary>
    CONEntity genBase(eTeam inTeam)
    {
        CONEntity emptyEn = null;
        CONEntity decoEn = null;
        float genX = 0f;

        ePrefabs inKind = ePrefabs.BaseBlank;

        if (inTeam == eTeam.Team1)
        {
            genX = Environments._genPos1 + 5.5f;
        }
        else {
            genX = Environments._genPos2 - 5.5f;
        }

        emptyEn = GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(inKind, inTeam);
        emptyEn._myTransform.position = new Vector3(genX, emptyEn._myTransform.position.y, emptyEn._myTransform.position.z + 5.0f);
        ((CONBoss)emptyEn).checkMyDirection();
        ((CONBoss)emptyEn).initChar(UserData._GateLevel, 0);

        GamePlayData._castleMaxHp = ((CONBoss)emptyEn)._myCurHP;
        GamePlayData._castleCurHp = GamePlayData._castleMaxHp;
        GameSceneClass._gLobbyUiRoot._gateHpText.text = Util.GetNumberByKMBT(GamePlayData._castleMaxHp);

        if (inTeam == eTeam.Team1)
        {
            if (_baseDeco != null)
            {
                _baseDeco.setActive(false);
            }
            decoEn = GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(ePrefabs.BaseDeco, eTeam.Team1);
            // The base's z already carries +5, so this adds another 5; the decoration ends up 10
            // above the prefab's original z.
            decoEn._myTransform.position = new Vector3(genX + 1.2f, -0.96f, emptyEn._myTransform.position.z + 5.0f);
            _baseDeco = (CONCharacter)decoEn;

            int baseLV = UserData._GateLevel;
            // The animation name is capped at 45: gate level 50 gives "Base_45" and gate level 12
            // gives "Base_12".
            if (baseLV >= 45) baseLV = 45;
            _sb.Remove(0, _sb.Length);
            _sb.AppendFormat("Base_{0}", baseLV);
            getBaseDecoEntity().changeAnimationWithBase(_sb.ToString());
        }
        return emptyEn;
    }

    /// <summary>
    /// Applies the equipped sword skin from UserSkinData._eqDataList[2] to each existing footman
    /// and reinitialises it at the current level and enhance level; null slots are skipped.
    /// </summary>
    public void UpdateFootManSkin()
    {
        int skinLv = (int)Math.Ceiling((double)(UserData._FootManData.lv / (double)5));
        skinLv = (skinLv <= 11) ? skinLv : 11;
        int co = ((UserData._FootManData.lv % 5) == 0 || UserData._FootManData.lv >= 11) ? 5 : (UserData._FootManData.lv % 5);
        for (int i = 0; i < _footManEn.Length; ++i)
        {
            if (_footManEn[i] == null) continue;
            _sb.Remove(0, _sb.Length);
            if (i < co) _sb.AppendFormat("Level{0}", skinLv);
            else _sb.AppendFormat("Level{0}", skinLv - 1);

            ((CONCharacter)_footManEn[i]).changeSkin(
                DBLoader.GetSkinData(
                        UserSkinData._eqDataList[2]
                    ).SkinName);
            ((CONCharacter)_footManEn[i]).initChar(UserData._FootManData.lv, UserData._FootManData.enhanceLv);
        }
    }

    /// <summary>
    /// Reacts to a level-up of one minion type, creating a new unit where the new level unlocks one
    /// and then refreshing the skin and stats of all units of that type.
    /// </summary>
    public void LevelUpMinion(ePrefabs minionType)
    {
        if (minionType == ePrefabs.MinionHumanSword)
        {
            int co = (UserData._FootManData.lv % 5) == 0 ? 5 : (UserData._FootManData.lv % 5);
            // Expects lv to be at least 1, since lv - 1 is the slot index. At level 3, slot 2 is
            // created at (-0.96, 3.52) with its z kept; above level 5 no new footman appears.
            if (UserData._FootManData.lv <= 5)
            {
                if (_footManEn[UserData._FootManData.lv - 1] == null)
                {
                    _footManEn[UserData._FootManData.lv - 1] = CreateMinion(ePrefabs.MinionHumanSword, UserData._FootManData.lv);

                    Vector2 newPos = GetFootManPos(UserData._FootManData.lv - 1);
                    float prevZ = _footManEn[UserData._FootManData.lv - 1].transform.position.z;
                    _footManEn[UserData._FootManData.lv - 1].transform.position = new Vector3(newPos.x, newPos.y, prevZ);
                }
            }
            for (int i = 0; i < _footManEn.Length; ++i)
            {
                if (_footManEn[i] == null) continue;
                ((CONCharacter)_footManEn[i]).changeSkin(
                    DBLoader.GetSkinData(
                            UserSkinData._eqDataList[2]
                        ).SkinName);
                ((CONCharacter)_footManEn[i]).initChar(UserData._FootManData.lv, UserData._FootManData.enhanceLv);
            }
        }
        if (minionType == ePrefabs.MinionHumanBomb)
        {
            // Reaching level 2 creates the second bomb slot; at other levels only the existing
            // units are refreshed.
            if (UserData._BombManData.lv == 2) _bombmanEn[1] = CreateMinion(ePrefabs.MinionHumanBomb, 2);
            for (int i = 0; i < _bombmanEn.Length; ++i)
            {
                if (_bombmanEn[i] == null) continue;
                int skinLv = (int)Math.Ceiling((double)(UserData._BombManData.lv / (double)2));
                if (i == 1 && (UserData._BombManData.lv % 2) != 0) --skinLv;
                skinLv = (6 >= skinLv) ? skinLv : 6;
                ((CONCharacter)_bombmanEn[i]).changeSkin(
                    DBLoader.GetSkinData(
                            UserSkinData._eqDataList[3]
                        ).SkinName);
                ((CONCharacter)_bombmanEn[i]).initChar(UserData._BombManData.lv, UserData._BombManData.enhanceLv);
            }
        }

        if (minionType == ePrefabs.MinionCatapult)
        {
            // Reaching level 2 creates the second catapult slot, in the same way as the bomb
            // units.
            if (UserData._CatapultData.lv == 2) _catapultEn[1] = CreateMinion(ePrefabs.MinionCatapult, 2);
            for (int i = 0; i < _catapultEn.Length; ++i)
            {
                if (_catapultEn[i] == null) continue;
                int skinLv = (int)Math.Ceiling((double)(UserData._CatapultData.lv / (double)2));
                if (i == 1 && (UserData._CatapultData.lv % 2) != 0) --skinLv;
                skinLv = (6 >= skinLv) ? skinLv : 6;
                ((CONCharacter)_catapultEn[i]).changeSkin(
                    DBLoader.GetSkinData(
                            UserSkinData._eqDataList[4]
                        ).SkinName);
                ((CONCharacter)_catapultEn[i]).initChar(UserData._CatapultData.lv, UserData._CatapultData.enhanceLv);
            }
        }

        // Bowmen only get their stats reinitialised here; new bowmen come from createOneBowMan.
        if (minionType == ePrefabs.MinionHumanBow)
        {
            for (int i = 0; i < _bowmanEn.Length; ++i)
            {
                if (_bowmanEn[i] == null) continue;
                ((CONCharacter)_bowmanEn[i]).initChar(UserData._BowManData.lv, UserData._BowManData.enhanceLv);
            }
            updateBowmanPowerUiInLobby();
        }
    }

    /// <summary>
    /// Creates one Team1 minion. The skin comes from the equipped slot (2 for sword, 3 for bomb, 4
    /// for catapult), and the unit is initialised at its type's current level. Any other type
    /// returns null.
    /// </summary>
    CONEntity CreateMinion(ePrefabs minionType, int idx)
    {
        if (minionType == ePrefabs.MinionHumanSword)
        {
            CONEntity sdEn = GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(ePrefabs.MinionHumanSword, eTeam.Team1);
            int skinLv = (int)Math.Ceiling(UserData._FootManData.lv / (double)5);
            skinLv = (skinLv <= 11) ? skinLv : 11;
            ((CONCharacter)sdEn).changeSkin(
                DBLoader.GetSkinData(
                        UserSkinData._eqDataList[2]
                    ).SkinName);
            ((CONCharacter)sdEn).initChar(UserData._FootManData.lv, UserData._FootManData.enhanceLv);
            // The footman keeps the position createTeamCharacter gave it; callers move it with
            // GetFootManPos.
            return sdEn;
        }
        else if (minionType == ePrefabs.MinionHumanBomb)
        {
            CONEntity bombEn = GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(ePrefabs.MinionHumanBomb, eTeam.Team1);
            // Assigning a Vector2 to position converts it with z = 0. Slot 0 goes to the upper
            // spot and any other index to the lower one.
            if (idx == 0) bombEn.transform.position = new Vector2(-7.39f, 8.33f);
            else bombEn.transform.position = new Vector2(-7.39f, 1.33f);
            int skinLv = (int)Math.Ceiling((double)(UserData._BombManData.lv / (double)2));
            if (idx == 1 && (UserData._BombManData.lv % 2) != 0) --skinLv;
            skinLv = (6 >= skinLv) ? skinLv : 6;
            ((CONCharacter)bombEn).changeSkin(
                DBLoader.GetSkinData(
                        UserSkinData._eqDataList[3]
                    ).SkinName);
            ((CONCharacter)bombEn).initChar(UserData._BombManData.lv, UserData._BombManData.enhanceLv);
            return bombEn;
        }
        else if (minionType == ePrefabs.MinionCatapult)
        {
            CONEntity catapultEn = GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(ePrefabs.MinionCatapult, eTeam.Team1);
            if (idx == 0) catapultEn.transform.position = new Vector2(-10.98f, 4.75f);
            else catapultEn.transform.position = new Vector2(-10.98f, 2.79f);
            int skinLv = (int)Math.Ceiling((double)(UserData._CatapultData.lv / (double)2));
            if (idx == 1 && (UserData._CatapultData.lv % 2) != 0) --skinLv;
            skinLv = (6 >= skinLv) ? skinLv : 6;
            ((CONCharacter)catapultEn).changeSkin(
                DBLoader.GetSkinData(
                        UserSkinData._eqDataList[4]
                    ).SkinName);
            ((CONCharacter)catapultEn).initChar(UserData._CatapultData.lv, UserData._CatapultData.enhanceLv);
            return catapultEn;
        }
        return null;
    }

    /// <summary>
    /// Creates only the missing units of each type whose barrack check passes. Filled slots are
    /// kept, so calling this again adds no duplicates.
    /// </summary>
    public void loadMinion()
    {
        if(UserTownData.GetBarrackUnitCheck(ePrefabs.MinionHumanSword))
        {
            CONEntity en = null;
            // The count is min(level, 5): level 3 fills slots 0 to 2, and level 0 creates none.
            int count = (UserData._FootManData.lv < 5) ? UserData._FootManData.lv : 5;
            int co = ((UserData._FootManData.lv % 5) == 0 || UserData._FootManData.lv >= 11) ? 5 : (UserData._FootManData.lv % 5);
            int skinLv = (int)Math.Ceiling((double)(UserData._FootManData.lv / (double)5));
            skinLv = (skinLv <= 11) ? skinLv : 11;
            for (int i = 0; i < count; ++i)
            {
                if (_footManEn[i] == null)
                {
                    en = GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(ePrefabs.MinionHumanSword, eTeam.Team1);
                    _sb.Remove(0, _sb.Length);
                    if (i < co) _sb.AppendFormat("Level{0}", skinLv);
                    else _sb.AppendFormat("Level{0}", skinLv - 1);

                    ((CONCharacter)en).changeSkin(
                        DBLoader.GetSkinData(
                                UserSkinData._eqDataList[2]
                            ).SkinName);
                    ((CONCharacter)en).initChar(UserData._FootManData.lv, UserData._FootManData.enhanceLv);
                    _footManEn[i] = en;

                    Vector2 newPos = GetFootManPos(i);
                    float prevZ = _footManEn[i].transform.position.z;
                    _footManEn[i].transform.position = new Vector3(newPos.x, newPos.y, prevZ);
                }
            }
        }

        if(UserTownData.GetBarrackUnitCheck(ePrefabs.MinionHumanBomb))
        {
            // Level 1 or lower gives one unit and level 2 or higher gives two.
            int count = (UserData._BombManData.lv < 2) ? 1 : 2;

            for (int i = 0; i < count; ++i)
            {
                if (_bombmanEn[i] == null)
                {
                    _bombmanEn[i] = CreateMinion(ePrefabs.MinionHumanBomb, i);
                }
            }
        }
        

        if(UserTownData.GetBarrackUnitCheck(ePrefabs.MinionCatapult))
        {
            int count = (UserData._CatapultData.lv < 2) ? 1 : 2;

            for (int i = 0; i < count; ++i)
            {
                if (_catapultEn[i] == null)
                {
                    _catapultEn[i] = CreateMinion(ePrefabs.MinionCatapult, i);
                    Debug.Log("투석기 생성" + i);
                }
            }
        }
    }

    /// <summary>
    /// Creates min(level, 9) bowmen in a 3×3 grid. Each column steps -0.65 in x and each row steps
    /// -0.57 in y, and each bowman's z is 0.01 lower than the last. For i = 4 that is (genPos1 +
    /// 6.75, 5.25, baseZ - 0.05). Requires _baseEn[0] to exist.
    /// </summary>
    void loadBowMan()
    {
        CONEntity en = null;
        float baseX = Environments._genPos1 + 7.4f;
        float baseY = 5.82f;
        float startX = 0f;
        float startY = 0f;
        float offsetZ = .01f;

        float posZ = _baseEn[0]._myTransform.position.z;
        int count = (UserData._BowManData.lv > 9) ? 9 : UserData._BowManData.lv;
        int co = ((UserData._BowManData.lv % 9) == 0 || UserData._BowManData.lv >= 162) ? 9 : (UserData._BowManData.lv % 9);
        int skinLv = getBowmanSkinLevel(UserData._BowManData.lv);

        for (int i = 0; i < count; ++i)
        {
            if (i >= 0 && i < 3)
            {
                startX = 0f;
                startY = -0.57f * i;
            }
            else if (i >= 3 && i < 6)
            {
                startX = -0.65f;
                startY = -0.57f * (i - 3);
            }
            else if (i >= 6 && i < 9)
            {
                startX = -1.3f;
                startY = -0.57f * (i - 6);
            }
            en = GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(ePrefabs.MinionHumanBow, eTeam.Team1);
            en._myTransform.position = new Vector3(baseX + startX, baseY + startY, posZ - offsetZ * (i + 1));
            _sb.Remove(0, _sb.Length);
            if (i < co) _sb.AppendFormat("Level{0}", skinLv);
            else _sb.AppendFormat("Level{0}", skinLv - 1);

            ((CONCharacter)en).changeSkin(
                DBLoader.GetSkinData(
                        UserSkinData._eqDataList[1]
                    ).SkinName);
            ((CONCharacter)en).initChar(UserData._BowManData.lv, UserData._BowManData.enhanceLv);
            _bowmanEn[i] = en;
        }

        updateBowmanPowerUiInLobby();
    }

    /// <summary>
    /// Handles a single bowman level step. The slot is bowLv % 9, with 0 mapped to 9: at bowLv 5
    /// the skin level is 1, so a new bowman goes into slot 4. At bowLv 13 the skin level is 2, so
    /// slot 3, which must already be filled, is reskinned and reinitialised instead.
    /// </summary>
    public void createOneBowMan(int bowLv)
    {
        CONEntity en = null;
        float baseX = Environments._genPos1 + 7.4f;
        float baseY = 5.82f;
        float startX = 0f;
        float startY = 0f;
        float offsetZ = .01f;

        float posZ = _baseEn[0]._myTransform.position.z;
        int skinLv = getBowmanSkinLevel(bowLv);
        int co = bowLv % 9;
        if (co == 0) co = 9;

        if (co >= 1 && co <= 3)
        {
            startX = 0f;
            startY = -0.57f * (co - 1);
        }
        else if (co >= 4 && co <= 6)
        {
            startX = -0.65f;
            startY = -0.57f * (co - 4);
        }
        else if (co >= 7 && co <= 9)
        {
            startX = -1.3f;
            startY = -0.57f * (co - 7);
        }
        // A new entity is created only for levels 1 to 9. A level that gives skin level 0 creates
        // and updates nothing.
        if (skinLv == 1)
        {
            en = GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(ePrefabs.MinionHumanBow, eTeam.Team1);
            en._myTransform.position = new Vector3(baseX + startX, baseY + startY, posZ - offsetZ * (co + 1));
            ((CONCharacter)en).changeSkin(
                DBLoader.GetSkinData(
                        UserSkinData._eqDataList[1]
                    ).SkinName);
            ((CONCharacter)en).initChar(bowLv, UserData._BowManData.enhanceLv);
            _bowmanEn[co - 1] = en;
        }
        if (skinLv > 1)
        {
            _sb.Remove(0, _sb.Length);
            _sb.AppendFormat("Level{0}", skinLv);
            ((CONCharacter)_bowmanEn[co - 1]).changeSkin(
                DBLoader.GetSkinData(
                        UserSkinData._eqDataList[1]
                    ).SkinName);
            ((CONCharacter)_bowmanEn[co - 1]).initChar(bowLv, UserData._BowManData.enhanceLv);
        }
        updateBowmanPowerUiInLobby();
    }

    /// <summary>
    /// Reskins every existing bowman with the equipped bow skin and leaves its stats unchanged.
    /// </summary>
    public void UpdateBowManSkin()
    {
        int skinLv = getBowmanSkinLevel(UserData._BowManData.lv);
        int co = ((UserData._BowManData.lv % 9) == 0 || UserData._BowManData.lv >= 162) ? 9 : (UserData._BowManData.lv % 9);
        for (int i = 0; i < _bowmanEn.Length; ++i)
        {
            _sb.Remove(0, _sb.Length);
            if (i < co) _sb.AppendFormat("Level{0}", skinLv);
            else _sb.AppendFormat("Level{0}", skinLv - 1);

            if (_bowmanEn[i] == null) continue;
            ((CONCharacter)_bowmanEn[i]).changeSkin(
                DBLoader.GetSkinData(
                        UserSkinData._eqDataList[1]
                    ).SkinName);
        }
    }
    
    /// <summary>
    /// Returns ceil(level / 9), held at 18 from level 162 on: level 10 gives 2, level 161 gives 18
    /// and level 170 gives 18 instead of 19.
    /// </summary>
    private int getBowmanSkinLevel(int bowLv)
    {
        double co = 1;
        co = Math.Ceiling(bowLv / (double)9);

        Debug.Log("============= skinLv : " + co);
        if (bowLv >= 162) co = 18;

        return (int)co;
    }

    /// <summary>
    /// Counts the filled bowman slots; the slots may have gaps.
    /// </summary>
    int getCurBowmanNum()
    {
        int ret = 0;
        for (int i = 0; i < _bowmanEn.Length; i++)
        {
            if (_bowmanEn[i] != null) ret++;
        }
        return ret;
    }
    float getBowmanAttackPower(int idx)
    {
        // idx must point at a filled slot, because the cast result is used directly.
        float ret = ((CONCharacter)_bowmanEn[idx])._myCharDt.getAttackDamage();
        return ret;
    }

    /// <summary>
    /// Returns one unit's attack damage, not a sum. For bowmen it is the damage of the last slot
    /// looped over. For other types it is the damage of the last filled slot before the first null.
    /// An empty first slot or an unlisted type returns 0.
    /// </summary>
    public float GetMinionAttackPower(ePrefabs minionType)
    {
        CONEntity[] minionSet = null;
        switch (minionType)
        {
            case ePrefabs.MinionHumanBow:
                {
                    int curCount = getCurBowmanNum();
                    // Above level 9 the loop reads all nine slots, so every one of them must be
                    // filled.
                    if (UserData._BowManData.lv > 9) curCount = 9;

                    float _power = 0;
                    for (int i = 0; i < curCount; i++)
                    {
                        _power = getBowmanAttackPower(i);
                    }
                    return _power;
                }
            case ePrefabs.MinionHumanSword:
                minionSet = _footManEn;
                break;
            case ePrefabs.MinionHumanBomb:
                minionSet = _bombmanEn;
                break;
            case ePrefabs.MinionCatapult:
                minionSet = _catapultEn;
                break;
        }

        if (minionSet == null) return 0;
        float ret = 0;
        for (int i = 0; i < minionSet.Length; i++)
        {
            if (minionSet[i] == null) break;
            ret = ((CONCharacter)minionSet[i])._myCharDt.getAttackDamage();
        }

        return ret;
    }

    public void updateBowmanPowerUiInLobby()
    {
    }

    /// <summary>
    /// Fixed world x and y positions for the five footman slots: slot 0 in front, then two columns
    /// of two. Any other index gives (0, 0).
    /// </summary>
    UnityEngine.Vector2 GetFootManPos(int idx)
    {
        UnityEngine.Vector2 ret;
        switch (idx)
        {
            case 0:
                ret.x = -0.57f;
                ret.y = 3.88f;
                break;
            case 1:
                ret.x = -0.96f;
                ret.y = 4.32f;
                break;
            case 2:
                ret.x = -0.96f;
                ret.y = 3.52f;
                break;
            case 3:
                ret.x = -1.71f;
                ret.y = 4.32f;
                break;
            case 4:
                ret.x = -1.71f;
                ret.y = 3.52f;
                break;

            default:
                ret.x = 0;
                ret.y = 0;
                break;
        }
        return ret;
    }

    /// <summary>
    /// Clears each footman's target, moves it to 5.5 units in front of the Team1 base while keeping
    /// its y and z, and restarts its movement.
    /// </summary>
    void setFootmanToBase()
    {
        for (int i = 0; i < _footManEn.Length; ++i)
        {
            if (_footManEn[i] != null)
            {
                ((CONCharacter)_footManEn[i]).clearTarget();
                _footManEn[i].setPosition(new Vector3(
                        GameSceneClass._gMGGame._gStageManager._baseEn[0]._myTransform.position.x + 5.5f,
                        _footManEn[i]._myTransform.position.y,
                        _footManEn[i]._myTransform.position.z
                    ));

                ((CONMinionHumanSword)_footManEn[i]).StartMoveStatus();
            }
        }
    }

    /// <summary>
    /// Places a tower for each non-None deck entry, using the deck index as the eTowerSlot. Each
    /// tower is initialised at its stored level with enhance level 0. Requires
    /// UserData._myTowerData to hold an entry for every deck kind.
    /// </summary>
    void createTower()
    {
        CONEntity en = null;
        float genX = Environments._genPos1 + 10f;
        float posZ = 11f;

        ePrefabs kind;
        for (int i = 0; i < 6; i++)
        {
            kind = UserData._myTowerDeckList[i];
            if (kind != ePrefabs.None)
            {
                en = GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(kind, eTeam.Team1);
                ((CONCharacter)en).initChar(UserData._myTowerData[kind]._myLv, 0);

                switch ((eTowerSlot)i)
                {
                    case eTowerSlot.Top1:
                        en._myTransform.position = new Vector3(-2.26f, 7.35f, posZ);
                        break;
                    case eTowerSlot.Bottom1:
                        en._myTransform.position = new Vector3(-2.24f, 0.73f, posZ);
                        break;
                    case eTowerSlot.Top2:
                        en._myTransform.position = new Vector3(3.28f, 7.35f, posZ);
                        break;
                    case eTowerSlot.Bottom2:
                        en._myTransform.position = new Vector3(3.36f, 0.73f, posZ);
                        break;
                    case eTowerSlot.Top3:
                        en._myTransform.position = new Vector3(8.79f, 7.35f, posZ);
                        break;
                    case eTowerSlot.Bottom3:
                        en._myTransform.position = new Vector3(8.79f, 0.73f, posZ);
                        break;
                }
                _equipTowerEn[i] = en;
            }
        }
    }

    /// <summary>
    /// The hero takes the slot of its deck position. A deck with more than five entries would run
    /// past _equipHeroEn and throw IndexOutOfRangeException.
    /// </summary>
    void createHeros()
    {
        int i, iMax;
        i = 0;
        iMax = UserData._myHeroDeckList.Count;

        Debug.LogWarning("==================== 출전 용병 수 : " + iMax);

        // 장착된 용병을 생성
        for (; i < iMax; i++)
        {
            _equipHeroEn[i] = GameSceneClass._gMGGame._gHeroManager.createHeroInLobby(UserData._myHeroDeckList[i], i);
        }
    }

    /// <summary>
    /// Fills the first empty slot; when all five are taken, nothing happens.
    /// </summary>
    public void addHero(ePrefabs eAddHero)
    {
        // 장착할 공간이 있는지 검사
        for (int i = 0; i < _equipHeroEn.Length; i++)
        {
            if (_equipHeroEn[i] == null)
            {
                _equipHeroEn[i] = GameSceneClass._gMGGame._gHeroManager.createHeroInLobby(eAddHero, i);
                break;
            }
        }
    }

    /// <summary>
    /// Deactivates and clears only the first matching hero. The gap it leaves is the slot addHero
    /// fills next.
    /// </summary>
    public void delHero(ePrefabs eDelHero)
    {
        for (int i = 0; i < _equipHeroEn.Length; i++)
        {
            if (_equipHeroEn[i] != null && _equipHeroEn[i]._myKind.Equals(eDelHero))
            {
                _equipHeroEn[i].setActive(false);
                _equipHeroEn[i] = null;
                break;
            }
        }
    }

    /// <summary>
    /// Pays the battle reward. Base gold is wave index × DefeatGold or × WinGold, multiplied by
    /// BattleValue[2] on a loss or BattleValue[1] on a win when the index is a multiple of
    /// BattleValue[0]. With idx 10, WinGold 50 and BattleValue[0] = 5, 500 gold is multiplied by
    /// BattleValue[1]. BattleValue[0] must not be 0, because the modulo would divide by zero.
    /// </summary>
    void waveClearReward(eTeam dTeam)
    {
        rewdDt = DBLoader.rewardDts[0];

        double getGold = 0;
        int getJewel = 0;
        int getExp = 0;
        if (dTeam == eTeam.Team1) // defeat
        {
            getGold = UserData._myWaveData.idx * rewdDt.DefeatGold;

            if (UserData._myWaveData.idx % (int)rewdDt.BattleValue[0] == 0)
            {
                getGold *= rewdDt.BattleValue[2];
            }
            GameSceneClass._gUiCurrency.UpdateWood(rewdDt.WoodOre[2], true, false);
            GameSceneClass._gUiCurrency.UpdateJewel(rewdDt.WoodOre[3], true, false);
            getExp = 0;
        }
        else
        {
            getGold = UserData._myWaveData.idx * rewdDt.WinGold;
            if (UserData._myWaveData.idx % (int)rewdDt.BattleValue[0] == 0)
            {
                getGold *= rewdDt.BattleValue[1];
            }
            // Wood and jewels are granted here, before the champion override. In champion mode the
            // currency UI therefore receives WoodOre[1] jewels, while _victoryRewardJewel records
            // RewardList[1].
            getJewel = rewdDt.WoodOre[1];
            GameSceneClass._gUiCurrency.UpdateWood(rewdDt.WoodOre[0], true, false);
            GameSceneClass._gUiCurrency.UpdateJewel(getJewel, true, false);

            if (Global._bDuringChampMode)
            {
                getGold = UserData._selectChampData.RewardList[0];
                getJewel = UserData._selectChampData.RewardList[1];
                getExp = UserData._selectChampData.RewardList[3];
                // Each champion index is recorded once, however often it is cleared.
                if(!UserStageData._champClearList.Contains(UserData._selectChampData.Index))
                {
                    UserStageData._champClearList.Add(UserData._selectChampData.Index);
                }
            }

            var a1 = DBLoader.rewardDts[0].ExpVal[(int)ExpCurve.Param1];
            var b1 = DBLoader.rewardDts[0].ExpVal[(int)ExpCurve.Param2];
            var c1 = DBLoader.rewardDts[0].ExpVal[(int)ExpCurve.Intercept];

            // Normal-mode experience is a·idx² − b·idx + c: with a = 1, b = 2, c = 10 and wave 5,
            // that is 25 − 10 + 10 = 25.
            if (!Global._bDuringChampMode)
                getExp = (int)((a1 * Mathf.Pow(UserData._myWaveData.idx, 2)) - (b1 * UserData._myWaveData.idx) + c1);

            //특성
            getExp = (int)((float)getExp * (1f + (((DBLoader.GetTalentsData("TALENTS_17").IncreaseValue) / 100f) * UserData.GetTalentsUpgrade("TALENTS_17"))));

            UserData.UpdateTalExp(getExp);

            Debug.Log("======== 클리어 보상 처리  특성 경험치 : " + getExp);
        }
        
        // The item bonus is a fraction, so 0.1 adds 10%. The result is truncated to a whole number
        // through float.
        getGold = (int)((float)getGold * (1f + UserItemData._itemBaseData._itemVictoryAddGoldPercent));

        _rewardGoldTemp += getGold;

        GameSceneClass._gUiCurrency.UpdateGold(getGold, true);
        _victoryRewardJewel += getJewel;

        // Adds to the experience total across calls instead of replacing it.
        UserData._rewardExp += getExp;
  
    }
}
