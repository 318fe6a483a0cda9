/*
 * Runs the talent screen: the header shows talent level, experience and unspent points, there is
 * one UITalentsCell per talent, and the player can spend points or reset everything after a
 * rewarded ad. Init builds the cells, refreshes the header and selects cell 0. Each upgrade or
 * reset rebuilds the cells and selects a cell again, so lock states, counts and button sprites
 * match UserData. _selectIdx ties the outline, OnClickUpgrade and the description labels to one
 * talent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class UITalents : MonoBehaviour
{
	public Sprite[]					_sprIconList;
	public GameObject[]				_lineList;
	public Text						_txtBeforeDesc;
	public Text						_txtLv;
	public Text						_txtExp;
	public Text						_txtPoint;
	public Text						_txtNeedStone;
	public Text						_txtNextStone;
	public Text						_txtNextDesc;
	public Slider					_slider;
	public Transform				_selectOutLine;
	public int						_lv;
	public int						_userExp;
	public int						_selectIdx;

	//재화 부족 여부
	public Image						_plusBtn;
	public GameObject					_resetPopup;
	public Button						_btnPlus;
	public Button						_btnReset;
	public Sprite						_yellowBtn;
	public Sprite						_greenBtn;
	public Color						_baseColor;

	public List<UITalentsCell> 			_cellList = new List<UITalentsCell>();
	public GameObject[]					_lblDesc;

	//라벨 설정
	public void LabelActive(bool active)
	{
		for(int i = 0; i < _lblDesc.Length; i++)
		{
			_lblDesc[i].SetActive(active);
		}
	}
	public void SetResetUI()
	{
		// Reset cost grows with resets already done: with 2 resets and a base cost of 100, the
		// next reset costs 300 and the one after is shown as 400.
		int nextStone = (UserData._talResetCnt + 1) * DBLoader.extraValDts[0].TalResetStone;
		_txtNeedStone.text	= nextStone.ToString();
		_txtNextStone.text =  string.Format(Global.getText("UI_Talents_Reset3"), nextStone + DBLoader.extraValDts[0].TalResetStone);

	}
	void Start()
	{
		_baseColor = _txtNextStone.color;
		_yellowBtn = _btnReset.image.sprite;

		_btnPlus.onClick.AddListener(() => { OnClickUpgrade(); });
		_btnReset.onClick.AddListener(() => { OnClickReset(); });

		Init();
	}

	// 처음 페이지 호출
	void Init()
	{
		MakeCell();
		UpdateUI();
		OnClickCell(0);
	}

	private void OnEnable()
	{
		GameSceneClass._gLobbyUiRoot._goNewTalIcon.SetActive(false);
		GameSceneClass._gLobbyUiRoot._goTabTalNew.SetActive(false);
	}

	//경험치 테스트 버튼
	public void AddExp()
	{
		if(DBLoader.gameVersionDts[0].BuildType.Equals("TEST") == true)
		{
			UserData.UpdateTalExp(5000);
			UpdateUI();
		}
	}

	//UI 갱신
	public void UpdateUI()
	{
		_txtLv.text		= UserData._talLv.ToString();
		float levelUpValue		= DBLoader.GetTalentsExpData(UserData._talLv);

		// Level 50 is treated as the cap and shows MAX instead of a percentage.
		if(UserData._talLv >= 50)
		{
			_txtExp.text = "MAX";
		} else {
			// Experience is a fraction of the current level's requirement: 250 of 1000 gives 0.25,
			// shown as "EXP 25%".
			_txtExp.text	= "EXP " + ((UserData._talExp / levelUpValue) * 100.0f).ToString("#0.#") + "%";
		}

		_slider.value	= (UserData._talExp / levelUpValue);
		_txtPoint.text	= string.Format("{0}", UserData._talPoint);
	}
	
	//셀 생성
	public void MakeCell()
	{
		for(int i = 0; i < _cellList.Count; i++)
		{
			// The loop index is copied so each listener captures its own value. Old listeners are
			// cleared first because MakeCell runs again after every upgrade and reset, and
			// handlers would otherwise stack.
			int idx = i;
			_cellList[i].UpdateCell(i);

			_cellList[i]._btnIcon.onClick.RemoveAllListeners();
			_cellList[i]._btnIcon.onClick.AddListener(() => { OnClickCell(idx); });
		}
	}

	public void OnClickUpgrade()
	{
		GDETalentsData talData = DBLoader.GetTalentsData(_selectIdx);

		if(talData == null) { return; }
		// Upgrades are refused on a locked cell or with no points, the same cases that gray the
		// button in OnClickCell.
		if(_cellList[_selectIdx]._goLock != null && _cellList[_selectIdx]._goLock.activeSelf) { return; }
		if(UserData._talPoint == 0) { return; }

		MGSound.instance.playEff("effect_minion_attackMelee", 1.0f);

		int talents_lv = UserData.GetTalentsUpgrade(talData.IndexName);
		int max = talData.MaxCnt;
		
		//업그레이드 가능할 때
		if(talents_lv < max)
		{
			// A maxed talent costs nothing. Otherwise a point is spent and saved, then team talent
			// data and the lobby gate are refreshed so the bonus applies outside this screen.
			UserData._talPoint--;
			UserData.SetTalentsUpgrade(talData.IndexName);

			MakeCell();
			UpdateUI();
			UserData.SaveAllData();
			GameSceneClass._gMGGame._gTeamManager.InitMyTeamTalentsData();
			GameSceneClass._gLobbyUiRoot.refreshGate();

			_txtBeforeDesc.color = Color.white;

			OnClickCell(_selectIdx);
		}
	}
	
	//리셋 버튼
	public void OnClickReset()
	{
		// The reset itself happens only in RewardDone, once the ad grants its reward. The popup
		// closes either way.
		AdNetworkManager.instance.ShowRewardAd("Reset", 1, RewardDone);
		
		_resetPopup.SetActive(false);
	}

	//리셋 후 초기화
	private void RewardDone()
	{
		UserData._talResetCnt++;
		// After all talent levels are cleared, points are refunded as level plus one: level 10
		// gives 11.
		UserData._talPoint = UserData._talLv + 1;
		
		for(int i = 0; i < DBLoader.talentsDts.Count; i++)
		{
			UserData.SetTalentsReset(DBLoader.talentsDts[i].IndexName);
		}
		
		Init();
		UserData.SaveAllData();
		_resetPopup.SetActive(false);
		GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req(4, 1);
	}

	
	//셀 클릭
	public void OnClickCell(int idx)
	{
		_selectOutLine.position = _cellList[idx].transform.position;
		_selectIdx = idx;

		GDETalentsData talData = DBLoader.GetTalentsData(idx);

		string txtDesc = talData.DescKOR;
		
		if(Util.GetSystemLanguage() != "KOR")
		{
			txtDesc = talData.DescENG;
		}

		MGSound._instance.playEff("fx_click_02", 1.0f);
		_txtNextDesc.gameObject.SetActive(true);
		LabelActive(true);
		// The description is formatted several times below. Later blocks overwrite earlier text
		// and color, so their order decides what is finally shown.
		_txtBeforeDesc.text = string.Format(txtDesc, talData.IncreaseValue * (UserData.GetTalentsUpgrade(talData.IndexName) + 1));

		//잠금 해제되어 있지 않을 때
		if(_cellList[idx]._goLock != null && _cellList[idx]._goLock.activeSelf)
		{
			_txtBeforeDesc.color = new Color(0.85882354f, 0.8f, 0.7607843f, 1f);
			_plusBtn.sprite = MGRes.instance._grayBtn1;
		}
		else
		{
			_txtBeforeDesc.color = Color.white;
			_plusBtn.sprite = _greenBtn;
			
			//비활성
			if(talData.MaxCnt <= UserData.GetTalentsUpgrade(talData.IndexName) || UserData._talPoint <= 0)
			{
				_plusBtn.sprite = MGRes.instance._grayBtn1;
			}
			else
			{
				_plusBtn.sprite = _greenBtn;
			}
		}

		// A maxed talent shows only its current total and hides the next label. Otherwise both are
		// shown: an increase of 5 at level 2 shows 10 now and 15 next.
		if(UserData.GetTalentsUpgrade(talData.IndexName) >= talData.MaxCnt)
		{
			_txtBeforeDesc.text = string.Format(txtDesc, Mathf.Abs(talData.IncreaseValue * (UserData.GetTalentsUpgrade(talData.IndexName))));
			_txtNextDesc.gameObject.SetActive(false);
			LabelActive(false);
		}
		else
		{
			_txtBeforeDesc.text = string.Format(txtDesc, Mathf.Abs(talData.IncreaseValue * (UserData.GetTalentsUpgrade(talData.IndexName))));
			_txtNextDesc.text = string.Format(txtDesc, Mathf.Abs(talData.IncreaseValue * (UserData.GetTalentsUpgrade(talData.IndexName) + 1)));
		}

		//0회 진행시 잠금 색상
		if(UserData.GetTalentsUpgrade(talData.IndexName) == 0)
		{
			// With no upgrades yet, the first upgrade's value is shown as a preview in the locked
			// tint, overriding the texts above.
			_txtBeforeDesc.color = new Color(0.85882354f, 0.8f, 0.7607843f, 1f);

			_txtBeforeDesc.text = string.Format(txtDesc, Mathf.Abs(talData.IncreaseValue * (UserData.GetTalentsUpgrade(talData.IndexName) + 1)));
			_txtNextDesc.gameObject.SetActive(false);
			LabelActive(false);
		}
	}
}
