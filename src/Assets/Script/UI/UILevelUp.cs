/*
 * Popup that offers 10-level and 100-level upgrades for a minion, the castle gate, a hero or a
 * tower. OnShow places it near the given position, picks a DBLoader.upgradeDts row by kind, and
 * prices each option as CostFirst * n plus CostIncrease times GetSumNfromM over the next n levels.
 * Prices turn red when gold falls short. A click runs the caller's action and then calls OnShow
 * again, which reprices at the new level. Update closes the popup once the selected UI object is
 * anything but its two buttons or the opener button; closing fades out, then calls onEnd.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using GameDataEditor;

public class UILevelUp : MonoBehaviour {
	public Text _txtLv10, _txtLv100, _txtTitle10, _txtTitle100;
	public CanvasGroup _cg;
	public int _lv;
	Action _lv10, _lv100, _onEnd;

	public int _priceLv10, _priceLv100, _upCnt100, _upCnt10;
	GameObject _gameObject;
	Transform _transform;
	ePrefabs _eKind;
	Vector3 _pos;
	string _btnName;
	bool _closing;

	void Awake()
	{
		_cg = GetComponent<CanvasGroup>();
		// Registers itself as the global level-up popup.
		GameSceneClass._gLevelUpBtn = this;

		_gameObject = this.gameObject;
		_transform = transform;
		DontDestroyOnLoad(_gameObject);
	}

	void OnEnable()
	{
		_closing = false;
		_cg.alpha = 0;
		DOTween.To(() => _cg.alpha, x => _cg.alpha = x, 1f, 0.2f);
		_transform.SetAsLastSibling();
	}

	void OnDisable() {
		// Clears the upgrade callbacks but keeps _onEnd.
		_lv10 = _lv100 = null;
	}

	public void SettingTextColor() {
		if (_priceLv10 <= UserData._myRealGold) {
			_txtLv10.color = Color.white;
		} else {
			_txtLv10.color = Color.red;
		}

		if (_priceLv100 <= UserData._myRealGold) {
			_txtLv100.color = Color.white;
		} else {
			_txtLv100.color = Color.red;
		}

		GameSceneClass._gLobbyUiRoot.RefreshBoardTextColor();
	}

	public void OnShow(Vector3 pos, ePrefabs eKind, Action lv10 = null, Action lv100 = null, Action onEnd = null, string btnName = "") {
		_onEnd = onEnd;
		_btnName = btnName;
		this._gameObject.SetActive(true);
		this._transform.position = pos;
		this._eKind = eKind;
		this._pos = pos;
		// Near the bottom 15% of the screen the popup shifts up 80; anywhere else it shifts down
		// 80.
		if (GameSceneClass._screenSize.y * 0.15f > pos.y)
			this._transform.localPosition = new Vector3(this._transform.localPosition.x, this._transform.localPosition.y + 80);
		else
			this._transform.localPosition = new Vector3(this._transform.localPosition.x, this._transform.localPosition.y - 80);

		_lv10 = lv10;
		_lv100 = lv100;

		int upgradeCnt = 0;
		bool property = false;
		float upgradeValFirst = DBLoader.rewardDts[0].UpgradeVal[0];
		float upgradeValSecond = DBLoader.rewardDts[0].UpgradeVal[1];
		// upgradeCnt를 구해서 보여준다.
		switch ( eKind )
		{
		// The four minion kinds map to cost rows 1 to 4; any other kind leaves row 0 and property
		// false.
		case ePrefabs.MinionHumanBow :		upgradeCnt = 1; property = true; break;
		case ePrefabs.MinionHumanSword :	upgradeCnt = 2; property = true; break;
		case ePrefabs.MinionHumanBomb :		upgradeCnt = 3; property = true; break;
		case ePrefabs.MinionCatapult :		upgradeCnt = 4; property = true; break;
		}

		if ( property == true ) // 유닛
		{
			// Levels are 1-based; subtracting 1 starts the sum at the current level.
			int gameDataLev = UserData.GetMinionLevel(eKind) - 1;

			_upCnt100 = 100;
			_upCnt10 = 10;

			int costFirst = DBLoader.upgradeDts[upgradeCnt] . CostFirst;
			int costIncrease = DBLoader.upgradeDts[upgradeCnt] . CostIncrease;
			int val = gameDataLev / 10;

			// At minion level 5, gameDataLev is 4, so the 10-level price is CostFirst*10 +
			// CostIncrease * GetSumNfromM(4, 13).
			_priceLv10 = DBLoader.upgradeDts[upgradeCnt].CostFirst * 10
			            + DBLoader.upgradeDts[upgradeCnt].CostIncrease * Util.GetSumNfromM(gameDataLev, gameDataLev + 10 -1);

			_priceLv100 = DBLoader.upgradeDts[upgradeCnt].CostFirst * 100
			              + DBLoader.upgradeDts[upgradeCnt].CostIncrease * Util.GetSumNfromM(gameDataLev, gameDataLev + 100 - 1);
		}
		else if (eKind == ePrefabs.Castle) // 성문
		{
			// upgradeCnt is still 0 on this branch, so both cost terms read row 0.
			_upCnt100 = 100;
			_upCnt10 = 10;

			// Castle은 타운홀 정보를 가져온다.
			_priceLv10 = DBLoader.upgradeDts[0].CostFirst * 10
				+ DBLoader.upgradeDts[upgradeCnt].CostIncrease * Util.GetSumNfromM(UserData._GateLevel -1, UserData._GateLevel - 1 + 10 - 1);
			_priceLv100 = DBLoader.upgradeDts[0].CostFirst * 100
				              + DBLoader.upgradeDts[upgradeCnt].CostIncrease * Util.GetSumNfromM(UserData._GateLevel - 1, UserData._GateLevel - 1 + 100 - 1);
		} else if ( 1500 <= (int)eKind && (int)eKind < 3000 ) {	// 영웅 
			// Heroes (1500 to 2999) use row 5; towers (1300 to 1499) use row 6.
			int level = UserData._myHeroData[eKind]._myLv;
			level--;

			_upCnt100 = 100;
			_upCnt10 = 10;
			_priceLv10 = DBLoader.upgradeDts[5].CostFirst * 10 + DBLoader.upgradeDts[5].CostIncrease * Util.GetSumNfromM(level, level + 10 - 1);
			_priceLv100 = DBLoader.upgradeDts[5].CostFirst * 100 + DBLoader.upgradeDts[5].CostIncrease * Util.GetSumNfromM(level, level + 100 - 1);
		} else if (1300 <= (int)eKind && (int)eKind < 1500) {
			int level = UserData._myTowerData[eKind]._myLv;
			level--;

			_upCnt100 = 100;
			_upCnt10 = 10;
			_priceLv10 = DBLoader.upgradeDts[6].CostFirst * 10 + DBLoader.upgradeDts[6].CostIncrease * Util.GetSumNfromM(level, level + 10 - 1);
			_priceLv100 = DBLoader.upgradeDts[6].CostFirst * 100 + DBLoader.upgradeDts[6].CostIncrease * Util.GetSumNfromM(level, level + 100 - 1);
		}

		// A kind that matches no branch keeps the prices and counts left from the last call.
		_txtTitle10.text = String.Format("{0} UPGRADE", _upCnt10);
		_txtTitle100.text = String.Format("{0} UPGRADE", _upCnt100);
		_txtLv10.text = Util.GetThousandCommaText(_priceLv10);
		_txtLv100.text = Util.GetThousandCommaText(_priceLv100);

		SettingTextColor();
	}

	public void OnClickLv10(){
		// A click the player can't afford does nothing, and the action is never run.
		if (_priceLv10 > UserData._myRealGold) {
			return;
		}
		MGSound.instance.playEff("effect_etc_coin");
		if (_lv10 != null) _lv10();
		// Reopening recomputes the prices from the level the action just changed.
		this.OnShow(_pos, _eKind, _lv10, _lv100, _onEnd, _btnName);
	}

	public void OnClickLv100(){
		if (_priceLv100 > UserData._myRealGold) {
			return;
		}
		MGSound.instance.playEff("effect_etc_coin");
		if (_lv100 != null) _lv100();
		this.OnShow(_pos, _eKind, _lv10, _lv100, _onEnd, _btnName);
	}

	public void OnClose() {
		// Update calls OnClose every frame while the fade runs; this flag, reset in OnEnable, lets
		// only the first call start the fade.
		if (_closing) return;
		_closing = true;
		DOTween.To(() => _cg.alpha, x => _cg.alpha = x, 0f, 0.2f).OnComplete(() => {
			if (_onEnd != null) {
				_onEnd();
			}
			_gameObject.SetActive(false);
		});
	}

	void Update() {
		// Clicking empty space or any other control closes the popup.
		if(EventSystem.current.currentSelectedGameObject == null)
			this.OnClose();
		else if(EventSystem.current.currentSelectedGameObject.name == "10LvButton" || EventSystem.current.currentSelectedGameObject.name == "100LvButton"|| EventSystem.current.currentSelectedGameObject.name == _btnName)
			return;
		else
			this.OnClose();
	}
}
