/*
 * Holds the player's save state as static fields and keeps it in step with key-value storage
 * through PlayerPrefEx. init must run before anything else reads these fields. It loads the
 * fields, seeds defaults on a first run and rewrites older saved forms: integer gold and enhance
 * stone become double amounts, the lab entry stored under key 30 is re-keyed, and a hero deck
 * longer than five is trimmed. After that, the small setters change one field and persist it at
 * once. SaveAllData flushes a larger group and commits with PlayerPrefs.Save, and the
 * average-level helpers combine deck lists with hero, tower, gate and minion data for UI display.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameDataEditor;
using JsonFx.Json;
using Random = UnityEngine.Random;
using System.Linq;
using DG.Tweening;

[Serializable]
public class UserData {
	/// <summary>
	/// Talent level cap used by UpdateTalExp; once _talLv reaches it, further experience is
	/// discarded.
	/// </summary>
	public static int MAX_TAL_LV = 50;
	public static string _CaUId;
	public static string _nickName;
	public static int _payCount;
	public static int _bldgLocalPush;
	public static int _hallLocalPush;
	/// <summary>
	/// Actual gold amount, persisted as a string under "_myRealGold"; init moves any positive
	/// legacy integer gold here.
	/// </summary>
	public static double _myRealGold;
	/// <summary>
	/// After init this is always -1, which marks that the real amount lives in _myRealGold.
	/// </summary>
	public static int _myGold;                  // 보유 골드
	public static int _myJewel;                 // 보유 다이아
	public static int _myWood;                  // 보유 목재
	/// <summary>
	/// Actual enhance stone amount, persisted as a string; paired with _myEnhanceStone the same way
	/// gold is.
	/// </summary>
	public static double _myRealEnhanceStone;
	public static int _myEnhanceStone;          // 보유 강화석
	public static int _speed2Cnt;               // 아이템 보유 개수 (배속 2배)
	public static int _speed3Cnt;               // 아이템 보유 개수 (배속 3배)
	public static int _autoManaCnt;             // 아이템 보유 개수 (자동 마나)
	public static int _autoSkillCnt;	        // 아이템 보유 개수 (자동 스킬)
	public static int _speedInfinite;           // 아이템 보유 무한 사용
	public static int _autoManaInfinite;        // 아이템 보유 무한 사용
	public static int _autoSkillOnOff;          // 자동 스킬 On/Off
	public static int _autoBattleOnOff;         // 자동 전투
	/// <summary>
	/// init turns a stored 0 into 1 and a stored 4 into 3, so after loading the index is never 0 or
	/// 4.
	/// </summary>
	public static int _currentSpeedRateIdx;     // 현재 배속 단계
	public static int _buildInstantly;          // 즉시 건축 버튼 On/Off
	public static int _workerSpeed;             // 건축 UI 속도 버튼 On/Off

	public static int _set1BuyCheck;                // 1세트 구입 버튼 개방
	public static int _set2BuyCheck;                // 2세트 구입 버튼 개방
	public static int _set3BuyCheck;                // 3세트 구입 버튼 개방

	public static int _keyAdsCnt;                   // 맹약석 광고 시청 횟수
	public static int _energyAdsCnt;                // 원소 응축 장치 광고 횟수

	/// <summary>
	/// Keyed by hero kind; seeded at first run from the hero sprites found in Global._sprDic.
	/// </summary>
	public static Dictionary<ePrefabs, HeroData> _myHeroData;
	/// <summary>
	/// Keyed by each building's _bldgNo (see SetBldg); GetBldg searches it by table index name
	/// instead.
	/// </summary>
	public static Dictionary<int, Bldg> _myBldgData;
	/// <summary>
	/// Rebuilt empty on every init and never written to storage here.
	/// </summary>
	public static Dictionary<ePrefabs, HeroUIData> _myHeroUiData;
	/// <summary>
	/// Ordered hero kinds in the deck; init cuts it back when more than five are stored.
	/// </summary>
	public static List<ePrefabs> _myHeroDeckList;
	public static Dictionary<ePrefabs, TowerData> _myTowerData;
	/// <summary>
	/// Tower deck slots; a fresh save gets six ePrefabs.None entries, which count as level 0 in
	/// GetTowerEnhanceAvgLv.
	/// </summary>
	public static List<ePrefabs> _myTowerDeckList;

	public static WaveData _myWaveData;
	public static AutoBalanceData _myAutoBalData;
	public static GateData _myGateData;

	public static int _TownOpen;            // 영지 개방 확인
	public static int _BldgCnt;             // 건물 건설 완료 개수

	public static int _GateLevel;           // 성문 레벨
	
	public static MinionData _BowManData;   // 궁수 정보
	public static MinionData _FootManData;  // 검병 정보
	public static MinionData _BombManData;  // 폭탄병 정보
	public static MinionData _CatapultData; // 촐싹병 정보

	public static int _TowerBuildCount;     // 건설 타워 갯수
	public static int _FirstReward;         // 첫 보상지급
	public static string _LocalPushOldTime; // 마지막 로컬푸시 시간
	public static int _LocalPushCheck;      // 첫 로컬푸시 체크
	public static string _firstNoticeCheck; // 첫 공지사항 체크하는 변수
	public static int _FirstReturn;         // 귀환 레벨 체크

	public static int _bChampModeOpen;      // 최고의 사냥터 오픈 정보
	
	public static int _AdsReturnCnt;		// 1일 동료 소환 광고 횟수
	public static int _AdsItemCnt;			// 1일 무료 쇼핑몰 광고 횟수(코인)
	public static int _AdsGemCnt;			// 1일 무료 쇼핑몰 광고 횟수(다이아)

	public static int _talLv;               // 달성 맹약 레벨
	public static int _talExp;              // 획득 맹약 경험치
	public static int _talPoint;            // 투자 가능 포인트
	public static int _talResetCnt;         // 초기화 누적 횟수

	public static int _rewardExp;           // 보상 경험치

	public static int _towerTutorial;       // 타워 튜토리얼
	public static int _checkRateUs;         // 평점 체크할 일이 있는지

	// 리소스 채집소에서 선택한 챔피온 웨이브 정보 획득
	public static GDEChampWaveData _selectChampData;
	
    public static InterstitialData _intstiData;
		
	// 데이터 초기화 (첫 실행시 또는 초기화 버튼 실행시)
	public static void init() {
		// Each value is read straight from storage; keys that were never written come back as the
		// type default that the checks below treat as first run.
		_checkRateUs = PlayerPrefEx.getInt("_checkRateUs");

		// 맹약(탈란트)
		_talLv = PlayerPrefEx.getInt("_talLv");
		_talPoint = PlayerPrefEx.getInt("_talPoint");
		_talResetCnt = PlayerPrefEx.getInt("_talResetCnt");
		// A level of 0 means no talent data yet, so the player starts at level 1 with one point to
		// spend.
		if(_talLv == 0) {
			_talLv = 1;
			_talPoint = 1;
			PlayerPrefEx.setInt("_talLv", _talLv);
			PlayerPrefEx.setInt("_talPoint", _talPoint);
		}
		_talExp = PlayerPrefEx.getInt("_talExp");

		_bldgLocalPush = PlayerPrefEx.getInt("_bldgLocalPush");
		_hallLocalPush = PlayerPrefEx.getInt("_hallLocalPush");

		_set1BuyCheck = PlayerPrefEx.getInt("_set1BuyCheck");
		_set2BuyCheck = PlayerPrefEx.getInt("_set2BuyCheck");
		_set3BuyCheck = PlayerPrefEx.getInt("_set3BuyCheck");

		_BldgCnt = PlayerPrefEx.getInt("_BldgCnt");
		_TownOpen = PlayerPrefEx.getInt("_TownOpen");

		// Several loads below write the value back when it equals its default (empty string or 0);
		// this leaves the key present in storage without changing the value.
		_CaUId = PlayerPrefEx.getString("_CaUId");
		if(_CaUId == string.Empty) {
			_CaUId = string.Empty;
			PlayerPrefEx.setString("_CaUId", _CaUId);
		}

		_nickName = PlayerPrefEx.getString("_nickName");
		if(_nickName == string.Empty) {
			_nickName = string.Empty;
			PlayerPrefEx.setString("_nickName", _nickName);
		}

		_payCount = PlayerPrefEx.getInt("_payCount");
		if(_payCount == 0) {
			_payCount = 0;
			PlayerPrefEx.setInt("_payCount", _payCount);
		}

		_autoSkillCnt = PlayerPrefEx.getInt("_autoSkillCnt");

		_autoManaCnt = PlayerPrefEx.getInt("_autoManaCnt");
		if(_autoManaCnt == 0) {
			_autoManaCnt = 0;
			PlayerPrefEx.setInt("_autoManaCnt", _autoManaCnt);
		}
		_speed2Cnt = PlayerPrefEx.getInt("_speed2Cnt");
		if(_speed2Cnt == 0) {
			_speed2Cnt = 0;
			PlayerPrefEx.setInt("_speed2Cnt", _speed2Cnt);
		}
		_speed3Cnt = PlayerPrefEx.getInt("_speed3Cnt");
		if(_speed3Cnt == 0) {
			_speed3Cnt = 0;
			PlayerPrefEx.setInt("_speed3Cnt", _speed3Cnt);
		}
		_speedInfinite = PlayerPrefEx.getInt("_speedInfinite");
		if(_speedInfinite == 0) {
			_speedInfinite = 0;
			PlayerPrefEx.setInt("_speedInfinite", _speedInfinite);
		}
		_autoManaInfinite = PlayerPrefEx.getInt("_autoManaInfinite");
		if(_autoManaInfinite == 0) {
			_autoManaInfinite = 0;
			PlayerPrefEx.setInt("_autoManaInfinite", _autoManaInfinite);
		}
		_autoSkillOnOff = PlayerPrefEx.getInt("_autoSkillOnOff");
		if(_autoSkillOnOff == 0) {
			_autoSkillOnOff = 0;
			PlayerPrefEx.setInt("_autoSkillOnOff", _autoSkillOnOff);
		}
		_autoBattleOnOff = PlayerPrefEx.getInt("_autoBattleOnOff");
		if(_autoBattleOnOff == 0) {
			_autoBattleOnOff = 0;
			PlayerPrefEx.setInt("_autoBattleOnOff", _autoBattleOnOff);
		}
		
		_currentSpeedRateIdx = PlayerPrefEx.getInt("_currentSpeedRateIdx");
		if(_currentSpeedRateIdx == 0) {
			_currentSpeedRateIdx = 1;
			PlayerPrefEx.setInt("_currentSpeedRateIdx", _currentSpeedRateIdx);
		}
		if(_currentSpeedRateIdx == 4) {
			_currentSpeedRateIdx = 3;
			PlayerPrefEx.setInt("_currentSpeedRateIdx", _currentSpeedRateIdx);
		}
		_keyAdsCnt = PlayerPrefEx.getInt("_keyAdsCnt");
		_energyAdsCnt = PlayerPrefEx.getInt("_energyAdsCnt");
		_buildInstantly = PlayerPrefEx.getInt("_buildInstantly");
		_workerSpeed = PlayerPrefEx.getInt("_workerSpeed");

		// _myGold now works as a marker. Stored 0 means a fresh save (real gold 0). A positive
		// value is a legacy amount: 1500 becomes _myRealGold 1500 with _myGold -1. Below -1, real
		// gold is set to 3000000000. In each case _myGold becomes -1, and a stored -1 matches none
		// of these branches.
		_myGold = PlayerPrefEx.getInt("_myGold");
        if (_myGold == 0)
        {
            _myGold = -1;
			PlayerPrefEx.setInt("_myGold", _myGold);
            _myRealGold = 0;
            PlayerPrefEx.setString("_myRealGold", _myRealGold.ToString());
        }
        else if (_myGold > 0)
        {
            _myRealGold = _myGold;
            PlayerPrefEx.setString("_myRealGold", _myRealGold.ToString());
            _myGold = -1;
            PlayerPrefEx.setInt("_myGold", _myGold);
        }
        else if (_myGold < -1)
        {
            _myRealGold = 3000000000;
            PlayerPrefEx.setString("_myRealGold", _myRealGold.ToString());
            _myGold = -1;
            PlayerPrefEx.setInt("_myGold", _myGold);
        }

        // The string form is the source of truth and is re-read even after the branches above
        // wrote it; an empty string leaves the in-memory value as set above.
        string tempRealGold = PlayerPrefEx.getString("_myRealGold");
        if (!tempRealGold.Equals(string.Empty))
            _myRealGold = Convert.ToDouble(tempRealGold);
        
		_myJewel = PlayerPrefEx.getInt("_myJewel");
		if(_myJewel == 0) {
			_myJewel = 0;
			PlayerPrefEx.setInt("_myJewel", _myJewel);
		}

		_myWood = PlayerPrefEx.getInt("_myWood");
		if(_myWood == 0) {
			_myWood = 0;
			PlayerPrefEx.setInt("_myWood", _myWood);
		}

		// Same marker scheme as gold: 0 means a fresh save, a positive value is moved into the
		// double, and values below -1 become 3000000000.
		_myEnhanceStone = PlayerPrefEx.getInt("_myEnhanceStone");
		if (_myEnhanceStone == 0)
		{
			_myEnhanceStone = -1;
			PlayerPrefEx.setInt("_myEnhanceStone", _myEnhanceStone);
			_myRealEnhanceStone = 0;
            PlayerPrefEx.setString("_myRealEnhanceStone", _myRealEnhanceStone.ToString());
		}
		else if (_myEnhanceStone > 0)
		{
			_myRealEnhanceStone = _myEnhanceStone;
			PlayerPrefEx.setString("_myRealEnhanceStone", _myRealEnhanceStone.ToString());
			_myEnhanceStone = -1;
			PlayerPrefEx.setInt("_myEnhanceStone", _myEnhanceStone);
		}
		else if (_myEnhanceStone < -1)
		{
			_myRealEnhanceStone = 3000000000;
			PlayerPrefEx.setString("_myRealEnhanceStone", _myRealEnhanceStone.ToString());
			_myEnhanceStone = -1;
			PlayerPrefEx.setInt("_myEnhanceStone", _myEnhanceStone);
		}

		tempRealGold = PlayerPrefEx.getString("_myRealEnhanceStone");
		if (!tempRealGold.Equals(string.Empty))
			_myRealEnhanceStone = Convert.ToDouble(tempRealGold);

		// A negative parsed amount is replaced with 500000000 and stored.
		if(_myRealEnhanceStone < 0) {
			_myRealEnhanceStone = 500000000;
			PlayerPrefEx.setString("_myRealEnhanceStone", _myRealEnhanceStone.ToString());
		}
        
        Debug.Log("@#1");

        // An empty result seeds a new save with a single town hall in slot 0, not under
        // construction and at upgrade count 1.
        _myBldgData = PlayerPrefEx.getDic<int, Bldg>("_myBldgData");

        Debug.Log("@#2");

        // SetBldg both inserts and persists, so the seeded town hall is saved before the refresh
        // loop below runs.
        if (_myBldgData.Count == 0) {
			Bldg data = new Bldg();
			data.CopyData(DBLoader.GetBldgData("bldg_townhall"));
			data._slotNo = 0;
			data._endTime = -1;              	// 건설 완료된 시간 ("-1" : 건설 미진행 상태)
			data._upgradeCnt = 1;
			SetBldg(data);
		}
		#region 건물 정보 업데이트 코드 부분
		// The loop refreshes every building from its table entry and picks the town hall upgrade
		// count to impose afterwards.
		Bldg labData = null;
		int upgradeCount = -1;
		// The outcome depends on iteration order. With a mana tree met first, upgradeCount goes -1
		// to 2, and a later lab raises it to 3. With the lab first it is 3, and the mana tree
		// leaves it alone. A town hall above 3 forces 3 whenever it is met.
		foreach(var data in _myBldgData) {
			#region 건물 캐쉬 효과 고정
			if(data.Value._bldgIndexName == "bldg_townhall" && data.Value._upgradeCnt > 3) {
				upgradeCount = 3;
			}
			if(data.Value._bldgIndexName == "bldg_forge" || data.Value._bldgIndexName == "bldg_lab") {
				if(upgradeCount == 2 || upgradeCount == -1) {
					upgradeCount = 3;
				}
			}
			if(data.Value._bldgIndexName == "bldg_manatree" || data.Value._bldgIndexName == "bldg_guild") {
				if(upgradeCount == -1) {
					upgradeCount = 2;
				}
			}
			#endregion

			#region 실험실 키 변경
			// The entry stored under key 30 is reloaded from the "bldg_lab" table row. It is only
			// remembered here because removing from a Dictionary while enumerating it throws
			// InvalidOperationException.
			if (data.Key == 30) {
				data.Value.CopyData(DBLoader.GetBldgData("bldg_lab"));
				labData = data.Value;
			} else {
				// Every other building copies fresh table data from its own definition, so table
				// changes apply on load.
				data.Value.CopyData(data.Value.GetBldgData());
			}
			#endregion
		}
		#region 실험실 키 변경
		// Re-adds the lab under the _bldgNo that its refreshed data carries, via SetBldg, after
		// dropping key 30.
		if (labData != null)
		{
			_myBldgData.Remove(30);
			SetBldg(labData);
		}
		#endregion

		#region 건물 캐쉬 효과 고정
		// upgradeCount stays -1 only when none of the listed buildings matched, so the town hall
		// is touched only if at least one rule applied.
		if(upgradeCount != -1) {
			Bldg tempData = GetBldg("bldg_townhall");
			tempData._upgradeCnt = upgradeCount;
			SetBldg(tempData);
		}
		#endregion
		
		// Writes the refreshed dictionary back even if no rule or re-key applied.
		PlayerPrefEx.setDic<int, Bldg>("_myBldgData", _myBldgData);
		#endregion

		#region 최신 데이터 업데이트 부분
		Debug.Log("@#3");

		_myHeroData = PlayerPrefEx.getDic<ePrefabs, HeroData>("_myHeroData");

		Debug.Log("@#4");
		if (_myHeroData.Count == 0) {
            // Seeds up to eight consecutive hero kinds starting at heroCharacter1, keeping only
            // those with a sprite key in Global._sprDic.
            for(int i = (int)ePrefabs.heroCharacter1; i < (int)ePrefabs.heroCharacter1 + 8; i++ ) {
                if (Global._sprDic.ContainsKey(((ePrefabs)i).ToString())) {
                    HeroData temp = new HeroData((ePrefabs)i);
                    _myHeroData.Add(temp._myKind, temp);
                    Debug.Log("+++ 히어로 추가 +++ : " + temp._myKind.ToString());
                }
            }			
		}
		PlayerPrefEx.setDic<ePrefabs, HeroData>("_myHeroData", _myHeroData);

		_myHeroDeckList = PlayerPrefEx.getList<ePrefabs>("_myHeroDeckList");
		// Removes just the last entry, so a stored deck of six becomes five.
		if(_myHeroDeckList.Count > 5) {
			_myHeroDeckList.RemoveAt(_myHeroDeckList.Count - 1);
			PlayerPrefEx.setList<ePrefabs>("_myHeroDeckList", _myHeroDeckList);
		}


		// UI data starts empty on each init.
		_myHeroUiData = new Dictionary<ePrefabs, HeroUIData>();
		#endregion
		{
			int attNoneCount = 0;

			Debug.Log("@#5");
			_myTowerData = PlayerPrefEx.getDic<ePrefabs, TowerData>("_myTowerData");

			Debug.Log("@#6");
			if (_myTowerData.Count == 0) {
            // Seeds up to thirty consecutive tower kinds from TowerCannonLv1 that have a key in
            // Global._SSdDic.
            for(int i = (int)ePrefabs.TowerCannonLv1; i < (int)ePrefabs.TowerCannonLv1 + 30; i++ ) {
                if (Global._SSdDic.ContainsKey(((ePrefabs)i).ToString())) {
                    TowerData temp = new TowerData((ePrefabs)i);
                    _myTowerData.Add(temp._myKind, temp);
                    Debug.Log("+++ 타워 추가 +++ : " + temp._myKind.ToString());
                }
            }
        }
        PlayerPrefEx.setDic<ePrefabs, TowerData>("_myTowerData", _myTowerData);

		_myTowerDeckList = PlayerPrefEx.getList<ePrefabs>("_myTowerDeckList");
		// A brand-new tower deck gets six empty slots marked ePrefabs.None.
		if (_myTowerDeckList.Count == 0) {
				for(int i=0; i<6; i++) {
					_myTowerDeckList.Add(ePrefabs.None);
				}
            PlayerPrefEx.setList<ePrefabs>("_myTowerDeckList", _myTowerDeckList);				
		}

		// A null result means no wave data is saved yet; the first wave starts at index 1, with
		// group size taken from the first extra-value table row.
		_myWaveData = PlayerPrefEx.getClass<WaveData>("_myWaveData");
		if(_myWaveData == null) {
			WaveData data = new WaveData();
			data.idx = 1;
			data.groupMaxCount = DBLoader.extraValDts[0].MonGroupStart;
			data.groupPtrnType = 1;
			data.monSpwanType = 1;
			data.monLevel = 1;
			// The best wave starts equal to the current wave index.
			data._myBestWaveIdx = data.idx;
			data._bWaveSkip = false;
			_myWaveData = data;
			PlayerPrefEx.setClass<WaveData>("_myWaveData", _myWaveData);
		}

		_myAutoBalData = PlayerPrefEx.getClass<AutoBalanceData>("_myAutoBalData");
		if(_myAutoBalData == null) {
			AutoBalanceData data = new AutoBalanceData();
			data.playCount = 0;
			data.lossCount = 0;
			data.winCount = 0;
			data.monAvgLevel = 1;
			data.adsCount = 0;
			_myAutoBalData = data;
			PlayerPrefEx.setClass<AutoBalanceData>("_myAutoBalData", _myAutoBalData);
		}

		// Gate data is saved after this block whether or not it was just created.
		_myGateData = PlayerPrefEx.getClass<GateData>("_myGateData");
		if(_myGateData == null) {
			var gateData = new GateData();
			gateData.lv = 1;
			gateData.enhanceLv = 0;
			gateData.enhanceNeedNum = 1;
			_myGateData = gateData;
		}
		PlayerPrefEx.setClass<GateData>("_myGateData", _myGateData);


		_GateLevel = PlayerPrefEx.getInt("_GateLevel");
		if(_GateLevel == 0) {
			_GateLevel = 1;
			PlayerPrefEx.setInt("_GateLevel", _GateLevel);
			Debug.Log ("First Init _GateLevel");
		}

		// When no minion object exists, the archer level falls back to the older integer key
		// "_BowManLevel", and to 1 if that is 0 too.
		_BowManData = PlayerPrefEx.getClass <MinionData>("_BowManData");
		if(_BowManData == null) {
				var minionLv = PlayerPrefEx.getInt("_BowManLevel");
				var minionData = new MinionData ();
				minionData.lv = (minionLv != 0 ? minionLv : 1);
				minionData.enhanceLv = 0;
				minionData.enhanceNeedNum = 1;
				_BowManData = minionData;
		}
		PlayerPrefEx.setClass <MinionData>("_BowManData", _BowManData);

		// The other three minion types start at level 1 with no enhancement when nothing is
		// stored.
		_FootManData = PlayerPrefEx.getClass <MinionData>("_FootManData");
		if(_FootManData == null) {
				var minionData = new MinionData ();
				minionData.lv = 1;
				minionData.enhanceLv = 0;
				minionData.enhanceNeedNum = 1;
				_FootManData = minionData;
		}
		PlayerPrefEx.setClass <MinionData>("_FootManData", _FootManData);

		_BombManData = PlayerPrefEx.getClass <MinionData>("_BombManData");
		if(_BombManData == null) {
				var minionData = new MinionData ();
				minionData.lv = 1;
				minionData.enhanceLv = 0;
				minionData.enhanceNeedNum = 1;
				_BombManData = minionData;
		}
		PlayerPrefEx.setClass <MinionData>("_BombManData", _BombManData);

		_CatapultData = PlayerPrefEx.getClass <MinionData>("_CatapultData");
		if(_CatapultData == null) {
				var minionData = new MinionData ();
				minionData.lv = 1;
				minionData.enhanceLv = 0;
				minionData.enhanceNeedNum = 1;
				_CatapultData = minionData;
		}
		PlayerPrefEx.setClass <MinionData>("_CatapultData", _CatapultData);

		_TowerBuildCount = PlayerPrefEx.getInt("_TowerBuildCount");
		if(_TowerBuildCount == 0) {
			_TowerBuildCount = 0;
			PlayerPrefEx.setInt("_TowerBuildCount", _TowerBuildCount);
			Debug.Log ("First Init _TowerBuildCount");
		}

		_FirstReward = PlayerPrefEx.getInt("_FirstReward");
		if(_FirstReward == 0) {
			_FirstReward = 0;
			PlayerPrefEx.setInt("_FirstReward", _FirstReward);
			Debug.Log ("First Init _FirstReward");
		}

		_LocalPushOldTime = PlayerPrefEx.getString("_LocalPushOldTime");
		if(_LocalPushOldTime == string.Empty) {
			_LocalPushOldTime = string.Empty;
			PlayerPrefEx.setString("_LocalPushOldTime", _LocalPushOldTime);
			Debug.Log ("First Init _LocalPushOldTime");
		}

		_LocalPushCheck = PlayerPrefEx.getInt("_LocalPushCheck");
		if(_LocalPushCheck == 0) {
			_LocalPushCheck = 0;
			PlayerPrefEx.setInt("_LocalPushCheck", _LocalPushCheck);
			Debug.Log ("First Init _LocalPushCheck");
		}

		_firstNoticeCheck = PlayerPrefEx.getString("_firstNoticeCheck");
		if(_firstNoticeCheck == string.Empty) {
			_firstNoticeCheck = string.Empty;
			PlayerPrefEx.setString("_firstNoticeCheck", _firstNoticeCheck);
			Debug.Log ("First Init _firstNoticeCheck");
		}

		_FirstReturn = PlayerPrefEx.getInt("_FirstReturn");
		if(_FirstReturn == 0) {
			_FirstReturn = 0;
			PlayerPrefEx.setInt("_FirstReturn", _FirstReturn);
			Debug.Log ("First Init _FirstReturn");
		}
		_bChampModeOpen = PlayerPrefEx.getInt("_bChampModeOpen");
		if(_bChampModeOpen == 0) {
			_bChampModeOpen = 0;
			PlayerPrefEx.setInt("_bChampModeOpen", _bChampModeOpen);
			Debug.Log ("First Init _bChampModeOpen");
		}
		// Ad counters at 0 are refilled from the first reward table row; a counter stored as 0
		// also takes this branch on the next init.
		_AdsReturnCnt = PlayerPrefEx.getInt("_AdsReturnCnt");
		if(_AdsReturnCnt == 0) {
			_AdsReturnCnt = DBLoader.rewardDts[0].ReturnAdsCnt;
			PlayerPrefEx.setInt("_AdsReturnCnt", _AdsReturnCnt);
			Debug.Log ("First Init _AdsReturnCnt");
		}
		_AdsItemCnt = PlayerPrefEx.getInt("_AdsItemCnt");
		if(_AdsItemCnt == 0) {
			_AdsItemCnt = DBLoader.rewardDts[0].StorageAdsCnt;
			PlayerPrefEx.setInt("_AdsItemCnt", _AdsItemCnt);
			Debug.Log ("First Init _AdsItemCnt");
		}
		_AdsGemCnt = PlayerPrefEx.getInt("_AdsGemCnt");
		if(_AdsGemCnt == 0) {
			_AdsGemCnt = DBLoader.rewardDts[0].StorageAdsCnt;
			PlayerPrefEx.setInt("_AdsGemCnt", _AdsGemCnt);
			Debug.Log ("First Init _AdsGemCnt");
		}

		_towerTutorial = PlayerPrefEx.getInt("_towerTutorial");
		if(attNoneCount > 0) {
			_towerTutorial = 1;
		}
		
		// A missing record is created with an empty auth time, off, and all counters at zero, then
		// saved.
		_intstiData = PlayerPrefEx.getClass<InterstitialData>("_intstiData");
		if(_intstiData == null) {
			InterstitialData intstiData = new InterstitialData();
			intstiData._authTime = string.Empty;
			intstiData._bOnOff = false;
			intstiData._welcomeLobbyCnt = 0;
			intstiData._waveStreamClearCnt = 0;
			intstiData._waveMultipleClearCnt = 0;
			intstiData._returnCnt = 0;
			intstiData._adsTimeCnt = 0;
			_intstiData = intstiData;
			PlayerPrefEx.setClass<InterstitialData>("_intstiData", _intstiData);
		}
	}
	}

	// 강제 Delete 할 경우에 활용 (Application.Quit() 실행 또는 Active 를 False로 땡겼을때)
	public static void SaveAllData() {
    // Writes currencies, hero and tower data, wave, balance, gate, minion and talent fields, then
    // calls Unity's PlayerPrefs.Save to commit them. Buildings and item counters are written by
    // their own setters when they change.
    PlayerPrefEx.setInt("_towerTutorial", _towerTutorial);
    PlayerPrefEx.setInt("_keyAdsCnt", _keyAdsCnt);
		PlayerPrefEx.setInt("_energyAdsCnt", _energyAdsCnt);
		// The real amount is saved as a string next to the -1 marker in _myGold, matching what
		// init reads back.
		PlayerPrefEx.setString("_myRealGold", _myRealGold.ToString());
		PlayerPrefEx.setInt("_myGold", _myGold);
		PlayerPrefEx.setInt("_myJewel", _myJewel);
		PlayerPrefEx.setInt("_myWood", _myWood);
    PlayerPrefEx.setString("_myRealEnhanceStone", _myRealEnhanceStone.ToString());
    PlayerPrefEx.setInt("_myEnhanceStone", _myEnhanceStone);
		PlayerPrefEx.setDic<ePrefabs, HeroData>("_myHeroData", _myHeroData);
		PlayerPrefEx.setList<ePrefabs>("_myHeroDeckList", _myHeroDeckList);
		PlayerPrefEx.setDic<ePrefabs, TowerData>("_myTowerData", _myTowerData);
		PlayerPrefEx.setList<ePrefabs>("_myTowerDeckList", _myTowerDeckList);
		PlayerPrefEx.setClass<WaveData>("_myWaveData", _myWaveData);
		PlayerPrefEx.setClass<AutoBalanceData>("_myAutoBalData", _myAutoBalData);
    PlayerPrefEx.setClass<InterstitialData>("_intstiData", _intstiData);

    PlayerPrefEx.setInt("_GateLevel", _GateLevel);
    PlayerPrefEx.setClass <MinionData>("_BowManData", _BowManData);
    PlayerPrefEx.setClass<MinionData> ("_FootManData", _FootManData);
    PlayerPrefEx.setClass<MinionData> ("_BombManData", _BombManData);
    PlayerPrefEx.setClass<MinionData> ("_CatapultData", _CatapultData);
    PlayerPrefEx.setInt("_TowerBuildCount", _TowerBuildCount);
    PlayerPrefEx.setInt("_FirstReward", _FirstReward);

    PlayerPrefEx.setInt("_talLv", _talLv);
    PlayerPrefEx.setInt("_talPoint", _talPoint);
    PlayerPrefEx.setInt("_talExp", _talExp);
    PlayerPrefEx.setInt("_talResetCnt", _talResetCnt);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// cnt is added as given, so a negative cnt consumes items; the result is stored at once.
	/// </summary>
	public static void UpdateSpeed2(int cnt) {
		_speed2Cnt += cnt;
		PlayerPrefEx.setInt("_speed2Cnt", _speed2Cnt);
	}

	public static void UpdateSpeed3(int cnt) {
		_speed3Cnt += cnt;
		PlayerPrefEx.setInt("_speed3Cnt", _speed3Cnt);
	}

	public static void UpdateMana(int cnt) {
		_autoManaCnt += cnt;
		PlayerPrefEx.setInt("_autoManaCnt", _autoManaCnt);
	}
	
	/// <summary>
	/// Sets the unlimited-speed flag to 1 and stores it.
	/// </summary>
	public static void BuySpeed() {
		_speedInfinite = 1;
		PlayerPrefEx.setInt("_speedInfinite", _speedInfinite);
	}

	public static void BuyAutoMana() {
		_autoManaInfinite = 1;
		PlayerPrefEx.setInt("_autoManaInfinite", _autoManaInfinite);
	}

	/// <summary>
	/// Clears the per-item ad counters stored under keys built from each shop row's Index (an Index
	/// of 7 gives "_7_AdCount"), then the key, energy and "intsAdCnt" counters.
	/// </summary>
	public static void ResetAdCnt() {
		for(int i = 0; i < DBLoader.shopDts.Count; i++) {
			PlayerPrefEx.setInt(string.Format("_{0}_AdCount", DBLoader.shopDts[i].Index), 0);
		}

		_keyAdsCnt = 0;
		PlayerPrefEx.setInt("_keyAdsCnt", _keyAdsCnt);

		_energyAdsCnt = 0;
		PlayerPrefEx.setInt("_energyAdsCnt", _energyAdsCnt);

		PlayerPrefEx.setInt("intsAdCnt", 0);
	}
	
	/// <summary>
	/// Linear search by the table index name of each building; returns the first match in
	/// dictionary order, or null when none matches.
	/// </summary>
	public static Bldg GetBldg(string indexName) {
		foreach(var item in _myBldgData) {
			if(item.Value.GetBldgData().IndexName == indexName) {
				return item.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Inserts or replaces by _bldgNo, then rewrites the whole building dictionary to storage on
	/// every call.
	/// </summary>
	public static void SetBldg(Bldg bldg) {
		if(!_myBldgData.ContainsKey(bldg._bldgNo)) {
			_myBldgData.Add(bldg._bldgNo, bldg);
		} else {
			_myBldgData[bldg._bldgNo] = bldg;
		}
		PlayerPrefEx.setDic<int, Bldg>("_myBldgData", _myBldgData);
	}

	/// <summary>
	/// Updates the in-memory minion object and persists it; a type outside the four minion kinds
	/// changes nothing.
	/// </summary>
	public static void SetMinionLevel(ePrefabs minionType, int level) {
		switch (minionType) {
		case ePrefabs.MinionHumanBow:
			_BowManData.lv = level;
			PlayerPrefEx.setClass <MinionData>("_BowManData", _BowManData);
			break;
		case ePrefabs.MinionHumanSword:
			_FootManData.lv = level;
			PlayerPrefEx.setClass<MinionData> ("_FootManData", _FootManData);
			break;
		case ePrefabs.MinionHumanBomb:
			_BombManData.lv = level;
			PlayerPrefEx.setClass<MinionData> ("_BombManData", _BombManData);
			break;
		case ePrefabs.MinionCatapult:
			_CatapultData.lv = level;
			PlayerPrefEx.setClass<MinionData> ("_CatapultData", _CatapultData);
			break;
		}
	}

	/// <summary>
	/// Reads the level from the stored object rather than the in-memory one, fixes a stored 0 to 1
	/// through SetMinionLevel, then copies the level into memory. Other types return 0.
	/// </summary>
	public static int GetMinionLevel(ePrefabs minionType) {
		var minionLv = 0;

		switch (minionType) {
		case ePrefabs.MinionHumanBow:
			minionLv = PlayerPrefEx.getClass <MinionData>("_BowManData").lv;
			if(minionLv == 0) {
				SetMinionLevel(minionType, 1);
				minionLv = 1;     // 첫 LEVEL1 강제 세팅
			}
			
			_BowManData.lv = minionLv;
			break;
		case ePrefabs.MinionHumanSword:
			minionLv = PlayerPrefEx.getClass<MinionData> ("_FootManData").lv;
			if(minionLv == 0) {
				SetMinionLevel(minionType, 1);
				minionLv = 1;     // 첫 LEVEL1 강제 세팅
			}

			_FootManData.lv = minionLv;
			break;
		case ePrefabs.MinionHumanBomb:
			minionLv = PlayerPrefEx.getClass<MinionData> ("_BombManData").lv;
			if(minionLv == 0) {
				SetMinionLevel(minionType, 1);
				minionLv = 1;     // 첫 LEVEL1 강제 세팅
			}

			_BombManData.lv = minionLv;
			break;
		case ePrefabs.MinionCatapult:
			minionLv = PlayerPrefEx.getClass<MinionData> ("_CatapultData").lv;
			if(minionLv == 0) {
				SetMinionLevel(minionType, 1);
				minionLv = 1;     // 첫 LEVEL1 강제 세팅
			}

			_CatapultData.lv = minionLv;
			break;
		}

		return minionLv;
	}

	/// <summary>
	/// Returns the shared instance, so edits through it reach storage only when SetMinionData or
	/// SaveAllData runs; unknown types return null.
	/// </summary>
	public static MinionData GetMinionData(ePrefabs minionType) {
		switch (minionType) {
		case ePrefabs.MinionHumanBow:
			return _BowManData;
		case ePrefabs.MinionHumanSword:
			return _FootManData;
		case ePrefabs.MinionHumanBomb:
			return _BombManData;
		case ePrefabs.MinionCatapult:
			return _CatapultData;
		}

		return null;
	}

	/// <summary>
	/// Persists the current in-memory object for the given minion type; no other minion is written.
	/// </summary>
	public static void SetMinionData(ePrefabs minionType) {
		switch (minionType) {
		case ePrefabs.MinionHumanBow:
			PlayerPrefEx.setClass <MinionData>("_BowManData", _BowManData);
			break;
		case ePrefabs.MinionHumanSword:
			PlayerPrefEx.setClass<MinionData> ("_FootManData", _FootManData);
			break;
		case ePrefabs.MinionHumanBomb:
			PlayerPrefEx.setClass<MinionData> ("_BombManData", _BombManData);
			break;
		case ePrefabs.MinionCatapult:
			PlayerPrefEx.setClass<MinionData> ("_CatapultData", _CatapultData);
			break;
		}
	}
		
	public static void SetBldgCompleteCnt(int cnt) {
		_BldgCnt = cnt;
		PlayerPrefEx.setInt("_BldgCnt", _BldgCnt);
	}

	// 특성치 리셋
	public static void SetTalentsReset(string indexName) {
		// indexName is used directly as the storage key holding that talent's level.
		PlayerPrefEx.setInt(indexName, 0);
	}

	// 특성치 업그레이드
	public static void SetTalentsUpgrade(string indexName) {
		// Increments the stored level by one; a missing key starts from the stored default, so the
		// first upgrade gives 1.
		int tempLv = PlayerPrefEx.getInt(indexName);
		PlayerPrefEx.setInt(indexName, ++tempLv);
	}

	public static int GetTalentsUpgrade(string indexName) {
		int tempLv = PlayerPrefEx.getInt(indexName);
		return tempLv;
	}

	// 특성치 경험치 업그레이드
	public static void UpdateTalExp(int addExp) {
		// Converts experience into levels while enough remains. E.g. level 1, exp 0, add 250, with
		// the table needing 100 at level 1 and 120 at level 2: 150 left at level 2, then 30 at
		// level 3, and two points gained.
		_talExp += addExp;
		while(true) {
			// At or above MAX_TAL_LV, leftover experience is dropped to 0 and no more levels are
			// granted.
			if(MAX_TAL_LV <= _talLv) {
				_talExp = 0;
				break;
			}

			if(DBLoader.GetTalentsExpData(_talLv) <= _talExp) {
				_talExp -= DBLoader.GetTalentsExpData(_talLv);
				++_talLv;
				++_talPoint;
			} else {
				break;
			}
		}

		PlayerPrefEx.setInt("_talLv", _talLv);
		PlayerPrefEx.setInt("_talPoint", _talPoint);
		PlayerPrefEx.setInt("_talExp", _talExp);
	}

	// 원소 강화 버튼 UI 평균 레벨 계산
	public static float GetMinionEnhanceAvgLv() {
		// Divides the gate and four minion enhance levels by a fixed 5. E.g. 1, 2, 2, 3 and 4 sum
		// to 12, giving 2.4, which rounds to 2.
		return Mathf.Round((_myGateData.enhanceLv+_BowManData.enhanceLv+_FootManData.enhanceLv+_BombManData.enhanceLv+_CatapultData.enhanceLv) / 5f);
	}

	// 타워 강화 버튼 UI 평균 레벨 계산
	public static float GetTowerEnhanceAvgLv() {
		// Divides by every deck slot, including None slots and kinds missing from _myTowerData,
		// which add 0. E.g. six slots holding levels 3 and 4 give 7 / 6 ≈ 1.17, which rounds to 1.
		int avgValue = 0;
		int tempCount = _myTowerDeckList.Count;
		if(tempCount == 0) {
			return 0;
		}
		for(int i=0; i<tempCount; i++) {
			var towerKind = _myTowerDeckList[i];   // 타워 종류
			if(_myTowerData.ContainsKey(towerKind)) {
				avgValue += _myTowerData[towerKind]._enhanceLv; // 강화 레벨 평균
			}
		}
		return Mathf.Round((float)avgValue / tempCount);
	}

	// 히어로 강화 버튼 UI 평균 레벨 계산
	public static float GetHeroEnhanceAvgLv() {
		// Same averaging as the tower helper over the hero deck; an empty deck returns 0 instead
		// of dividing by zero.
		int avgValue = 0;
		int tempCount = _myHeroDeckList.Count;
		if(tempCount == 0) {
			return 0;
		}
		for (int i = 0; i < tempCount; i++) {
			var heroKind = _myHeroDeckList[i];   // 히어로 종류
			if (_myHeroData.ContainsKey(heroKind)) {
				avgValue += _myHeroData[heroKind]._enhanceLv; // 강화 레벨 평균
			}
		}
		return Mathf.Round((float)avgValue / tempCount);
	}

	// 자동 스킬 횟수 변동
	public static void SetAutoSkill(int cnt) {
		// Adds cnt (negative to consume) to the auto-skill count and stores the result
		// immediately.
		_autoSkillCnt += cnt;
		PlayerPrefEx.setInt("_autoSkillCnt", _autoSkillCnt);
	}
}
