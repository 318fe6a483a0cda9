/*
 * Drives a Team1 battle hero button as a frame-by-frame state machine. Each eHeroBtnState value
 * has a private coroutine named after it plus "State", which loops while _myStat holds that value
 * and then calls NextState to start the coroutine for the new value. Update, pushedHeroBtn and
 * skillDone change _myStat, and the running coroutine acts on that change on its next frame. The
 * coroutines swap the hero sprite, the cost colours and the frame tween, while Update also keeps
 * the HP slider in sync.
 */
using UnityEngine;
using UnityEngine.UI;
using JsonFx.Json;
using DG.Tweening;
using System.Collections;
public class UIHeroBtnBattle : MonoBehaviour {
	private eHeroBtnState _myStat;
	/// <summary>
	/// _sb builds coroutine names in NextState and _sbImg builds sprite keys; each is cleared and
	/// refilled on every use.
	/// </summary>
	System.Text.StringBuilder _sb;
	System.Text.StringBuilder _sbImg;
	CONHero _myHero;
    public ePrefabs _myKind;
	public GameObject _FrameObj, _summonCoolObj, _hpObj, _wpObj;
	public GameObject _glowObj;
	public Text _summonText;	
	public Text _wpCostText;
	public Image _SkillCoolTime;
    
	public Image _heroImg;
	public Image _wpIcon;
	Image _hpBarImg;
    Image _glowImg;

    Slider _mySlider;
	float _summonCost, _skillCost;
	Color32 _imgGrey;
	Color32 _hpGreen;
	Color32 _hpRed;
	Animator _myAni;
	Vector3 _myPosition;
	/// <summary>
	/// Frame scale when raised (1.1) and when resting (0.9), set in Awake.
	/// </summary>
	private float _endValueScale;
	private float _startValueScale;
	void Awake () {
		_sb = new System.Text.StringBuilder();
		_sbImg = new System.Text.StringBuilder();

		_mySlider = _hpObj.GetComponent<Slider> (); 
		_hpBarImg = _hpObj.transform.Find ("bar").GetComponent<Image>();
		_glowImg = _glowObj.GetComponent<Image>();
		_glowImg.type = Image.Type.Sliced;
		_imgGrey = new Color32 (182, 182, 182, 255);
		_hpGreen = new Color32 (79, 255, 27, 255);
		_hpRed = new Color32 (189, 29, 29, 255);
		_myAni = GetComponent<Animator> ();
		_myAni.SetBool ("UnOff", false);
		// Resting frame position, captured once; the raised states move the frame to this Y plus
		// 20.
		_myPosition = _FrameObj.transform.localPosition;
		_endValueScale = 1.1f;
		_startValueScale = 0.9f;
	}
	void Start () {
		// Starting in None makes NextState's first lookup run NoneState.
		_myStat = eHeroBtnState.None;
		NextState ();
	}
	void Update () {
		// Drops an affordable button to SummonUnable as soon as Team1 WP falls below the summon
		// cost.
		if (_myStat == eHeroBtnState.SummonAble && GamePlayData._wpDic[eTeam.Team1] < _summonCost) {
			_myStat = eHeroBtnState.SummonUnable;
		} else if (_myStat == eHeroBtnState.SummonAble && GamePlayData._wpDic[eTeam.Team1] >= _summonCost){
			_myStat = eHeroBtnState.SummonAble;
		}
		// A dead Team1 hero of this kind forces SummonCooling from any state, after the WP checks
		// above.
		if(GameSceneClass._gMGGame._gHeroManager.getHero(_myKind, eTeam.Team1) != null &&
			GameSceneClass._gMGGame._gHeroManager.getHero(_myKind, eTeam.Team1).getStatus() == eCharacterStatus.Death){
			_myStat = eHeroBtnState.SummonCooling;
		}

		if (GameSceneClass._gMGGame._gHeroManager.getHero (_myKind, eTeam.Team1) != null && 
			GameSceneClass._gMGGame._gHeroManager.getHero(_myKind, eTeam.Team1).getStatus() != eCharacterStatus.Death && _mySlider != null){
			_mySlider.value = GameSceneClass._gMGGame._gHeroManager.getHeroHpRate (_myKind, eTeam.Team1);
			// A rate of 0.35 or less turns the bar red, so 0.35 is red and 0.36 is green.
			if (_mySlider.value <= 0.35f) {
				_hpBarImg.color = _hpRed;
			} else {
				_hpBarImg.color = _hpGreen;
			}
		}
	}
	//stat에 따라 버튼이 작동하는 함수
	public void pushedHeroBtn () {
		// Only the two able states react to a press: a summon leads to SkillCooling, and a ready
		// skill leads to DuringSkill until skillDone.
		if (_myStat == eHeroBtnState.SummonAble) {
			_myStat = eHeroBtnState.SkillCooling;
		} else if (_myStat == eHeroBtnState.SkillAble) {
			_myStat = eHeroBtnState.DuringSkill;
		}
	}
	IEnumerator NoneState() {
		yield return null;
		// The cost is read after a one-frame wait, and the state then goes straight to
		// SkillCooling.
		_summonCost = Global._charGrowthDtDic [_myKind].SummonCost;
		while (_myStat == eHeroBtnState.None) {	
			_myStat = eHeroBtnState.SkillCooling;
			yield return null;
		}
		NextState ();
	}
	IEnumerator SummonCoolingState () {
		_sbImg.Remove (0, _sbImg.Length);
		_sbImg.AppendFormat ("{0}Off", _myKind.ToString());
		_heroImg.sprite = Global._sprDic [_sbImg.ToString ()];
		_wpCostText.text = _summonCost.ToString();
		_wpCostText.color = _imgGrey;
		_wpIcon.color = _imgGrey;
		int summonCoolTime = 0;
		while (_myStat == eHeroBtnState.SummonCooling) {
			// The time is rounded up for the overlay check, so 0.2s left counts as 1 and the
			// cooling overlay shows.
			summonCoolTime = Mathf.CeilToInt(GameSceneClass._gMGGame._gHeroManager.getHeroSummonCoolTime (_myKind,eTeam.Team1));
			if (summonCoolTime > 0 && !_summonCoolObj.activeInHierarchy) {
				_summonCoolObj.SetActive (true);
			}
			// Cooling ends when the raw time is at or below zero, and comparing WP with the cost
			// chooses SummonAble or SummonUnable.
			if (GameSceneClass._gMGGame._gHeroManager.getHeroSummonCoolTime (_myKind,eTeam.Team1) <= 0) {
				if (GamePlayData._wpDic [eTeam.Team1] >= _summonCost) {
					_myStat = eHeroBtnState.SummonAble;
				} else {
					_myStat = eHeroBtnState.SummonUnable;
				}
			}
			yield return null;
		}
		_summonCoolObj.SetActive (false);
		NextState ();
	}
	IEnumerator SummonUnableState() {
		_sbImg.Remove (0, _sbImg.Length);
		_sbImg.AppendFormat ("{0}Off", _myKind.ToString());
		_heroImg.sprite = Global._sprDic [_sbImg.ToString ()];
		_wpCostText.color = _imgGrey;
		_wpIcon.color = _imgGrey;
		while (_myStat == eHeroBtnState.SummonUnable) {
			if (GamePlayData._wpDic [eTeam.Team1] >= _summonCost) {
				_myStat = eHeroBtnState.SummonAble;		
			} 
			yield return null;
		}
		NextState ();
	}
	IEnumerator SummonAbleState () {

		// Lights the button, tints the cost icon cyan and uses the dashed glow, then tweens the
		// frame up 20 and to 1.1 scale over 0.1s.
		_myAni.SetBool ("UnOff", true);
		_wpCostText.color = Color.white;
		_wpIcon.color = new Color32 (63, 215, 255, 255);
		_glowImg.sprite = Global._sprDic["roundbox_dashed"];

		_FrameObj.transform.DOLocalMoveY (_myPosition.y + 20, .1f).SetEase (Ease.Flash);
		_FrameObj.transform.DOScale(new Vector3(_endValueScale, _endValueScale, _endValueScale),0.1f).SetEase(Ease.Flash);
		while (_myStat == eHeroBtnState.SummonAble) {
			yield return null;
		}
		// On exit the frame returns to local Y 0 and scale 0.9.
		_FrameObj.transform.DOLocalMoveY (0, .1f).SetEase (Ease.Flash);
		_FrameObj.transform.DOScale(new Vector3(_startValueScale, _startValueScale, _startValueScale),0.1f).SetEase(Ease.Flash);
		_myAni.SetBool ("UnOff", false);
		NextState ();
	}
	IEnumerator SkillCoolingState () {
		_sbImg.Remove (0, _sbImg.Length);
		_sbImg.AppendFormat ("{0}Off", _myKind.ToString());
		_heroImg.sprite = Global._sprDic [_sbImg.ToString ()];
		_SkillCoolTime.gameObject.SetActive(true);
		// The field is cleared so the hero is looked up each frame until it exists; its skill cost
		// is read once, when found.
		_myHero = null;

		while (_myStat == eHeroBtnState.SkillCooling) {
			_SkillCoolTime.fillAmount = GameSceneClass._gMGGame._gHeroManager.getHeroSkillCoolRate (_myKind,eTeam.Team1);
			if(_myHero == null) {
				_myHero = GameSceneClass._gMGGame._gHeroManager.getHero (_myKind, eTeam.Team1);
				if (_myHero != null) {
					_skillCost = _myHero.getSkillWp ();
					_wpCostText.text = _skillCost.ToString ();
				}
			}
			
			// The state becomes SkillAble once the hero reports that its skill is usable.
			if (_myHero != null && _myHero.ableToUseSkill()) {
				_myStat = eHeroBtnState.SkillAble;
			} 
			yield return null;
		}
		_SkillCoolTime.gameObject.SetActive(false);
		NextState ();
	}
	IEnumerator SkillUnableState() {
		_sbImg.Remove (0, _sbImg.Length);
		_sbImg.AppendFormat ("{0}Off", _myKind.ToString());
		_heroImg.sprite = Global._sprDic [_sbImg.ToString ()];
		while (_myStat == eHeroBtnState.SkillUnable) {
			if(_myHero != null && _myHero.ableToUseSkill())
				_myStat = eHeroBtnState.SkillAble;
			yield return null;
		}
		NextState ();
	}
	IEnumerator SkillAbleState(){
		_sbImg.Remove (0, _sbImg.Length);
		// The plain kind name selects the lit sprite, unlike the "Off" keys in the other states.
		_sbImg.Append (_myKind.ToString());
		_heroImg.sprite = Global._sprDic [_sbImg.ToString ()];

		_myAni.SetBool ("UnOff", true);
		_glowImg.sprite = Global._sprDic["rect_glow"];

		_FrameObj.transform.DOLocalMoveY (_myPosition.y + 20, .1f).SetEase (Ease.Flash);
		_FrameObj.transform.DOScale(new Vector3(_endValueScale, _endValueScale, _endValueScale),0.1f).SetEase(Ease.Flash);

		while (_myStat == eHeroBtnState.SkillAble) 
		{
			// Falls back to SkillUnable if the hero stops being able to use its skill.
			if(_myHero != null && !_myHero.ableToUseSkill())
				_myStat = eHeroBtnState.SkillUnable;
			yield return null;
		}
		_FrameObj.transform.DOLocalMoveY (0, .1f).SetEase (Ease.Flash);
		_FrameObj.transform.DOScale(new Vector3(_startValueScale, _startValueScale, _startValueScale),0.1f).SetEase(Ease.Flash);
		_myAni.SetBool ("UnOff", false);
		NextState ();

	}
	/// <summary>
	/// Waits until skillDone moves the button back to SkillCooling.
	/// </summary>
	IEnumerator DuringSkillState(){
		while (_myStat == eHeroBtnState.DuringSkill) {
			yield return null;
		}
		NextState ();
	}
	public void skillDone(){
		if (_myStat == eHeroBtnState.DuringSkill) {
			_myStat = eHeroBtnState.SkillCooling;		
		}
	}

	//이 호출부에 의해 각 유닛의 이벤트 함수가 호출된다
	void NextState () {

		// The method name is the enum name plus "State", so SkillAble gives SkillAbleState. A
		// value with no matching private instance method makes GetMethod return null, and Invoke
		// then throws.
		_sb.Remove (0, _sb.Length);
		_sb.Append (_myStat.ToString ());
		_sb.Append ("State");

		System.Reflection.MethodInfo _fellow;
		_fellow = this.GetType ().GetMethod (_sb.ToString (), System.Reflection.BindingFlags.NonPublic
		| System.Reflection.BindingFlags.Instance);
		StartCoroutine ((IEnumerator)_fellow.Invoke (this, null));
	}
}
