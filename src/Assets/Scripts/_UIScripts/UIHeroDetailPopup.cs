using UnityEngine;
using UnityEngine.UI;
using System.Text;
using Spine.Unity;
using System;

/**
 * UI상 용사 정보 팝업
 * <p>
 * 제공 기능 <br>
 * <ul>
 *  <li> 용사 아이콘/이름/설명
 *  <li> 용사 스킬 아이콘/스킬명/스킬설명/비용/재사용 대기시간
 *  <li> 용사 공격력
 *  <li> 용사 공격 속도
 *  <li> 용사 공격 범위
 *  <li> 용사 공격 타겟
 * <ul>
 * <p>
 */
public class UIHeroDetailPopup : MonoBehaviour {
	// 용사 기본 정보
	public Text nameText; // 용사 이름
	public Text manaText; // 스킬 마나 소모량
	public Text detailText; // 용사 상세 설명

	// 전투 기본 정보
	public Text _txtEnhanceLv; // 능력치 강화 레벨
	public SkeletonGraphic picSkelGrap; // 용사 일러스트 스파인 그래픽 클래스
	public Button closeButton; // 닫기 버튼
	public Text _charDamageText, _charHitSpeedText, _charRangeText, _charTargetText; // 용사 전투 정보(공격력, 공격속도, 공격 범위, 공격 가능 대상)
	public Text _txtAttackMaxCount; // 용사 연속 공격 횟수

	// 용사의 스킬 관련 정보
	public Image _skillImg; // 용사 능력 아이콘
	public Text _skillText; // 용사 스킬명
	public Text _skillDetailText; // 용사 스킬 설명
	public Text _skillCooltimeText; // 용사 스킬 재사용 대기시간

	private StringBuilder _mySb;
	private int levelupCost = 0;
	private int heroEnhanceLv = 0;
	private int enhanceNeedNum = 0;
	private int enhanceNeedNum2 = 0;
	private const int defaultMansCost = 3;

	// Prefabs
	private UIShowHeroBtn _heroBtnObj;

	CONHero _tmpHeroEn = null;

	void Awake() {
		// private 변수 초기화
		_mySb = new StringBuilder ();

		// Clears Inspector-assigned listeners so a click runs only closeBtnClick.
		closeButton.onClick.RemoveAllListeners ();
		closeButton.onClick.AddListener(() =>{
			closeBtnClick();
		});
	}

	void OnEnable(){
		// Passing null keeps the button cached by an earlier call.
		refreshHeroPopupData (null);
	}

	/** 강화 데이터를 가져온다 */
	public void setHeroEnDt(){
		_tmpHeroEn = GameSceneClass._gMGGame._gHeroManager.getHero (UICursorData._pickHeroName, eTeam.Team1);
		// A missing hero is created, registered for later lookups and set inactive.
		if (_tmpHeroEn == null) {
			_tmpHeroEn = (CONHero)GameSceneClass._gMGGame._gTeamManager.createTeamCharacter (UICursorData._pickHeroName, eTeam.Team1);
			GameSceneClass._gMGGame._gHeroManager.addHeroDicList (UICursorData._pickHeroName, _tmpHeroEn);
			_tmpHeroEn.setActive (false);
		} else {
			// An existing hero is reinitialised at the player's saved level.
			_tmpHeroEn.initChar (UserData._myHeroData [UICursorData._pickHeroName]._myLv, 0);
		}
	}

	/** 강화/레벨업 등에 변경이 있을 경우 새로고침하기 위해 호출*/
	public void refreshHeroPopupData(GameObject tObj, bool sort = true){
        // Returns when called before Awake has created the buffer.
        if (_mySb == null)
        {
            return;
        }

		// As first sibling the top bar draws behind the popup; closeBtnClick moves it back to
		// last.
		if(sort)
			GameSceneClass._gTopBarUiRoot.transform.SetAsFirstSibling ();

		if (tObj != null) {
			_heroBtnObj = tObj.GetComponent<UIShowHeroBtn> ();
		}

		int tmpLv = UserData._myHeroData [UICursorData._pickHeroName]._myLv;
		_txtEnhanceLv.text = UserData._myHeroData [UICursorData._pickHeroName]._enhanceLv.ToString ();

		setHeroEnDt ();
		updateHeroDetailPopup ();
	}

	public void updateHeroDetailPopup(){
		_txtEnhanceLv.text = UserData._myHeroData [UICursorData._pickHeroName]._enhanceLv.ToString ();

		_mySb.Remove(0, _mySb.Length );

		//용사 이름 적용
		_mySb.AppendFormat ("UI_Hero_Name_{0}",UICursorData._pickHeroName.ToString ());
		nameText.text = Global.getText(_mySb.ToString ()); ;

		picSkelGrap.startingAnimation = "Attack";
		picSkelGrap.startingLoop = true;
		picSkelGrap.skeletonDataAsset = Global._SSdDic[UICursorData._pickHeroName.ToString()];
		picSkelGrap.Initialize(true);
		picSkelGrap.timeScale = 1;
		picSkelGrap.gameObject.SetActive (false);
		picSkelGrap.gameObject.SetActive (true);

		_mySb.Remove(0, _mySb.Length );
		_mySb.AppendFormat ("UI_Hero_{0}",UICursorData._pickHeroName.ToString ());
		detailText.text = Global.getText(_mySb.ToString ()); ;

		// Shown when no hero object exists; otherwise replaced by the skill's mana cost.
		manaText.text = defaultMansCost.ToString();

		_tmpHeroEn = GameSceneClass._gMGGame._gHeroManager.getHero (UICursorData._pickHeroName, eTeam.Team1);
		heroEnhanceLv = UserData._myHeroData [UICursorData._pickHeroName]._enhanceLv;

		//전투기본정보를 출력한다.
		if (_tmpHeroEn != null) {
			_tmpHeroEn.SetSkillData();
			MonoBehaviour.print ("저장된 용병 객체 존재함 : " + UICursorData._pickHeroName);
			// Applied before reading damage so the totals include the saved enhance level.
			_tmpHeroEn._myCharDt.initEnhancePower (heroEnhanceLv, ePrefabs.None);
			_mySb.Remove (0, _mySb.Length);
			float tmpBaseAttack = _tmpHeroEn._myCharDt.getAttackDamage ();
			tmpBaseAttack -= _tmpHeroEn._myCharDt.getBaseAttackDamage ();

			// E.g. total 12.5 over base 10 shows "10 +2.5"; with no bonus only the total is shown.
			if (tmpBaseAttack != 0) {
				_mySb.AppendFormat ("{0} +{1}", 
					_tmpHeroEn._myCharDt.getBaseAttackDamage ().ToString ("0.#"),
					tmpBaseAttack.ToString ("0.#"));
			} else {
				_mySb.AppendFormat ("{0}", _tmpHeroEn._myCharDt.getAttackDamage ().ToString ("0.#"));
			}
			_charDamageText.text = _mySb.ToString ();
			//공격속도
			float tmpHitspeed = _tmpHeroEn.getAniTime ("Attack") / 
				(1f + _tmpHeroEn._myCharDt.getAttackSpeed ());

			// Animation time is scaled by 1 + attack speed first: 1.2s at 0.2 gives 1.0s, plus
			// 0.3s delay shows "1.3s".
			tmpHitspeed += _tmpHeroEn._myCharDt.getAttackAfterDelay ();

			_charHitSpeedText.text = string.Format("{0}s", tmpHitspeed.ToString ("#0.#") );
			_txtAttackMaxCount.text = _tmpHeroEn._myCharDt.getAttackMaxCount ().ToString ();

			_charRangeText.text = _tmpHeroEn._myCharDt.getAttackRange().ToString("##.#");
			if (_tmpHeroEn._myCharDt.getAttackType ().Equals ("Melee")) {
				_charTargetText.text = Global.getText ("UI_Stat_Description_1");
			} else {
				_charTargetText.text = Global.getText ("UI_Stat_Description_2");
			}

			//스킬 마나
			manaText.text = _tmpHeroEn.getSkillWp().ToString();			
			//스킬 기본 쿨타임
			_mySb.Remove (0, _mySb.Length);
			// Rounded to two places, e.g. 7.256 shows "7.26s".
			_mySb.AppendFormat ("{0}s", System.Math.Round (_tmpHeroEn.getSkillCoolTime (), 2));
			_skillCooltimeText.text = _mySb.ToString ();
		}
		//스킬 이름
		_skillImg.sprite = Global._sprDic [UICursorData._pickHeroName.ToString ()];
		_mySb.Remove (0, _mySb.Length);
		_mySb.AppendFormat ("UI_Hero_Skill_Name_{0}", UICursorData._pickHeroName.ToString ());
		_skillText.text = Global.getText (_mySb.ToString ());
		//스킬 설명
		_mySb.Remove (0, _mySb.Length);
		_mySb.AppendFormat ("UI_Hero_Skill_{0}", UICursorData._pickHeroName.ToString ());
		_tmpHeroEn.SetSkillData();
		// The localized text is a format string; {0} receives the skill damage.
		_skillDetailText.text = string.Format (Global.getText (_mySb.ToString ()), _tmpHeroEn.getSkillDamage());
	}

	/// <summary>
	/// Hides this popup and its lobby containers, then restores the top bar as last sibling so it
	/// draws on top.
	/// </summary>
	private void closeBtnClick(){
			gameObject.SetActive (false);
			GameSceneClass._gLobbyUiRoot.heroDetailPopupObj.SetActive (false);
			GameSceneClass._gLobbyUiRoot.subPopupObj.SetActive (false);
			GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling ();
			MGSound._instance.playEff ("fx_click_02");
	}
}
