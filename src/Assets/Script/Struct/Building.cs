/*
 * Shows one Bldg in the town: a level and name label, a construction gauge, and a Spine skeleton
 * picked by building and level. Init binds the Bldg, and an _endTime other than 0 or -1 starts
 * construction. Construction shows the gauge, swaps in the Construction skeleton and runs
 * UpdateGage, a coroutine tagged "Gage_Bldg_<no>" that refreshes every 0.2 s until done. When done
 * it clears matching local push values and restores the building's own skeleton through
 * SpineSetting. OnEnable runs Init again once a Bldg has been bound.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;
using GameDataEditor;

public class Building : MonoBehaviour {
	public Bldg _bldg;
	public RectTransform _rtGageBar;
	public Text _txtGageTime, _txtName;
	public GameObject _goGage, _goName;
	public SkeletonAnimation _spineBldg;

	void Awake() {
		// Starts out null so OnEnable skips Init until Init has been called from outside.
		_bldg = null;
	}

	void OnEnable() {
		if (_bldg != null)
		{
			Init(_bldg);
			UpdateLevelText();
		}
	}

	public void Init (Bldg bldg)
	{
		DontDestroyOnLoad(this.gameObject);
		_bldg = bldg;
		if (UserTownData._uiActive == 0)
		{
			_goName.SetActive(true);
		}
		else
		{
			_goName.SetActive(false);
		}
		_txtName.text = string.Format("LV{0} {1}", _bldg._upgradeCnt, Global.getText(bldg.GetBldgData().IndexName));

		if (_bldg._endTime != 0 && _bldg._endTime != -1){
			// Resets _startTime to the current Unix time, so the gauge's _endTime - _startTime is
			// measured from now.
			_bldg._startTime = Util.GetUnixTime();
			StartGage();
		}
		else {
			_goGage.SetActive(false);
			// Skins are named "Lv_n"; upgrade 0 uses "Lv_1".
			SpineSetting(_bldg.GetBldgData().IndexName, string.Format("Lv_{0}", _bldg._upgradeCnt != 0 ? _bldg._upgradeCnt : 1));
		}
	}

	public void SpineSetting(string spineName, string skinName)
	{
		// Names with no skeleton of their own fall back to bldg_storage. The asset is assigned
		// only when it differs from the current one.
		if (Global._spineBldgDic.ContainsKey(spineName))
		{
			if (this._spineBldg.skeletonDataAsset != Global._spineBldgDic[spineName])
			{
				this._spineBldg.skeletonDataAsset = Global._spineBldgDic[spineName];
			}
		}
		else if (this._spineBldg.skeletonDataAsset != Global._spineBldgDic["bldg_storage"])
		{
			this._spineBldg.skeletonDataAsset = Global._spineBldgDic["bldg_storage"];
		}
		// Clamps the model's _upgradeCnt down to the data cap, changing the Bldg itself and not
		// just the display.
		if (_bldg.GetBldgData().UpgradeCnt != -1 && _bldg._upgradeCnt >= _bldg.GetBldgData().UpgradeCnt)
		{
			_bldg._upgradeCnt = _bldg.GetBldgData().UpgradeCnt;
		}
		if (spineName == "Construction")
		{
			this._spineBldg.initialSkinName = "default";
		}
		else
		{
			this._spineBldg.initialSkinName = skinName;
		}
		this._spineBldg.AnimationName = "Idle";
		this._spineBldg.loop = true;
		this._spineBldg.Initialize(true);
		this._spineBldg.gameObject.SetActive(false);
		this._spineBldg.gameObject.SetActive(true);
		if (spineName == "Construction")
		{
			this._spineBldg.AnimationName = "Idle";
		}
		else
		{
			this.BldgAniSetting();
		}
	}

	private void BldgAniSetting()
	{
		if (this._bldg.GetBldgData().IndexName == "bldg_lab")
		{
			// Lab and worker hut use "Idle_Lv_123" below level 4 and "Idle_Lv_n" from level 4 on,
			// so level 2 gives Idle_Lv_123 and level 5 gives Idle_Lv_5.
			this._spineBldg.AnimationName = string.Format("Idle_Lv_{0}", (this._bldg._upgradeCnt >= 4) ? this._bldg._upgradeCnt : 123);
			this._spineBldg.transform.localScale = new Vector2(1.2f, 1.2f);
		}
		if (this._bldg.GetBldgData().IndexName == "bldg_manatree")
		{
			this._spineBldg.AnimationName = string.Format("Idle_Lv_{0}", (this._bldg._upgradeCnt != 0) ? this._bldg._upgradeCnt : 1);
			this._spineBldg.transform.localScale = new Vector2(1.1f, 1.1f);
		}
		if (this._bldg.GetBldgData().IndexName == "bldg_barrack")
		{
			this._spineBldg.AnimationName = string.Format("Idle_Lv_{0}", (this._bldg._upgradeCnt != 0) ? this._bldg._upgradeCnt : 1);
			this._spineBldg.transform.localScale = new Vector2(1.3f, 1.3f);
		}
		if (this._bldg.GetBldgData().IndexName == "bldg_forge")
		{
			// At its cap the forge plays Fx_Smithy; below the cap it keeps the "Idle" set in
			// SpineSetting.
			if (this._bldg._upgradeCnt >= this._bldg.GetBldgData().UpgradeCnt)
			{
				this._spineBldg.AnimationName = "Fx_Smithy";
			}
			this._spineBldg.transform.localScale = new Vector2(1.1f, 1.1f);
		}
		if (this._bldg.GetBldgData().IndexName == "bldg_workerhut")
		{
			this._spineBldg.AnimationName = string.Format("Idle_Lv_{0}", (this._bldg._upgradeCnt >= 4) ? this._bldg._upgradeCnt : 123);
			this._spineBldg.transform.localScale = new Vector2(1.3f, 1.3f);
		}
		if (this._bldg.GetBldgData().IndexName == "bldg_townhall")
		{
			this._spineBldg.AnimationName = string.Format("Idle_Lv_{0}", (this._bldg._upgradeCnt != 0) ? this._bldg._upgradeCnt : 1);
			this._spineBldg.transform.localScale = new Vector2(1.4f, 1.4f);
		}
		if (this._bldg.GetBldgData().IndexName == "bldg_guild")
		{
			this._spineBldg.transform.localScale = new Vector2(1.3f, 1.3f);
		}
		if (this._bldg.GetBldgData().IndexName == "bldg_storage")
		{
			this._spineBldg.transform.localScale = new Vector2(1.1f, 1.1f);
		}
	}

	public void StartGage() {
		_goGage.SetActive(true);
		GageSetting();
		SpineSetting("Construction", "default");
		MGSound._instance.playEff("building", 1f, false);
		// The tag holds _bldgNo, so the kill on completion stops only this building's coroutine.
		MovementEffects.Timing.RunCoroutine(UpdateGage(), string.Format("Gage_Bldg_{0}", _bldg._bldgNo));
		GameSceneClass._gLobbyUiRoot.TownLocalPushCheck();
	}

	void GageSetting() {
		int curTime = _bldg._endTime - _bldg._startTime;
		// Fill is 1 - remaining/needed. With 60 s needed and 15 s left, that is 0.75, a width of
		// 172.5 out of 230.
		float percent = 1 - ((float)curTime / (float)_bldg.GetNeedTime());
		_rtGageBar.sizeDelta = new Vector2(230f * percent, _rtGageBar.sizeDelta.y);
		_txtGageTime.text = string.Format("{0}", Util.GetReplaceTime(curTime));
	}

	public void UpdateLevelText(){
		_txtName.text = string.Format("LV{0} {1}", _bldg._upgradeCnt, Global.getText(_bldg.GetBldgData().IndexName));
	}

	// 건설중일 때만 호출됨.
	System.Collections.Generic.IEnumerator<float> UpdateGage() {
		while(true){
			int curTime = _bldg._endTime - _bldg._startTime;
			float percent = 1 - ((float)curTime / (float)_bldg.GetNeedTime());
			_txtGageTime.text = string.Format("{0}", Util.GetReplaceTime(curTime));
			_rtGageBar.sizeDelta = new Vector2(230f * percent, _rtGageBar.sizeDelta.y);
			// Completes when remaining time goes negative, or at once when instant build is on,
			// except for a worker hut at upgrade 0.
			if(curTime < 0 || (UserData._buildInstantly == 1 && !(_bldg.GetBldgData().IndexName == "bldg_workerhut" && _bldg._upgradeCnt == 0))){
				// 빌드로컬푸시
				if(UserData._bldgLocalPush != 0 && UserData._bldgLocalPush == _bldg._bldgNo){
					UserData._bldgLocalPush = 0;
					PlayerPrefEx.setInt("_bldgLocalPush", UserData._bldgLocalPush);
				}
				// Building number 0 also clears the hall push value.
				if (_bldg._bldgNo == 0)
				{
					if (UserData._hallLocalPush != 0)
					{
						UserData._hallLocalPush = 0;
						PlayerPrefEx.setInt("_hallLocalPush", UserData._hallLocalPush);	
					}
				}
				GameSceneClass._gLobbyUiRoot.TownLocalPushCheck();

				// 건설이 완료되었을 경우 금고라면 보석, 나무를 refresh시켜준다.
				if (_bldg.GetBldgData().BldgType == "storage"){
					GameSceneClass._gUiCurrency.UpdateJewel(0, true);
					GameSceneClass._gUiCurrency.UpdateWood(0, true);
				}
				MovementEffects.Timing.KillCoroutines(string.Format("Gage_Bldg_{0}", _bldg._bldgNo));
				_goGage.SetActive(false);
				SpineSetting(_bldg.GetBldgData().IndexName, string.Format("Lv_{0}", _bldg._upgradeCnt != 0 ? _bldg._upgradeCnt : 1));				
				break;
			}
			yield return MovementEffects.Timing.WaitForSeconds(0.2f);
		}
	}
}
