/*
 * Keeps one building's saved state (number, upgrade count, construction times) with base costs
 * copied from its GDEBldgData row, and works out the gold, wood, jewel, time and stone cost of the
 * next upgrade. Each cost getter re-reads the data row through DBLoader by _bldgNo, so CopyData or
 * _bldgNo must be set before any getter is called. Worker huts at upgrade 0 and buildings at their
 * data cap cost no resources. UpdateUserData takes the computed gold, wood and jewel through the
 * currency UI.
 */
using System;
using UnityEngine;
using GameDataEditor;

[Serializable]
public class Bldg {
	public int _bldgNo;
	public string _bldgIndexName;
	public int _startTime;

	// 건설이 완료되면 -1, 건설되고 있지 않으면 0으로
	public int _endTime;
	public int _slotNo = -1;

	public int _upgradeCnt;
	/// <summary>
	/// These defaults stay in place only until CopyData overwrites them from the data row.
	/// </summary>
	public int _needTime = 60;
	public int _needGold = 99999;
	public int _needWood = 1999;
	public int _needJewel = 1999;

	public GDEBldgData GetBldgData() {
		return DBLoader.GetBldgData(_bldgNo);
	}

	public void CopyData(GDEBldgData bldgData) {
		_bldgIndexName = bldgData.IndexName;
		_bldgNo = bldgData.Index;
		_needTime = bldgData.Time;
		_needGold = bldgData.NeedGold;
		_needWood = bldgData.NeedWood;
		_needJewel = bldgData.NeedJewel;
	}

	public int GetNeedGold() {
		// Both worker hut kinds are free to build at upgrade 0.
		if (this.GetBldgData().IndexName == "bldg_workerhut" && this._upgradeCnt == 0 || this.GetBldgData().IndexName == "bldg_workerhut_02" && this._upgradeCnt == 0)
			return 0;

		// A data UpgradeCnt of -1 means no cap; otherwise a building at or past its cap costs
		// nothing.
		if (this.GetBldgData().UpgradeCnt != -1)
			if (this._upgradeCnt >= this.GetBldgData().UpgradeCnt)
				return 0;

		float result = _needGold;

		// Compounds MagnifyGold once per upgrade done, rounding to 2 decimals once the value is
		// above 9. With base 100, multiplier 1.5 and two upgrades: 100 becomes 150, then 225.
		for (int i = 0, cnt = _upgradeCnt; i < cnt; i++) {
			if (result > 9)
				result = (float)Math.Round((double)(result * GetBldgData().MagnifyGold), 2, MidpointRounding.AwayFromZero);
			else
				result *= GetBldgData().MagnifyGold;
		}

		// Guild buildings throw away the compounded price and use HerosVal[0] * heroes^3 +
		// HerosVal[1]; this also overwrites _needGold. With HerosVal {10, 500} and 2 owned heroes:
		// 10*8+500 = 580.
		if(GetBldgData().IndexName.Contains("bldg_guild"))
		{
			int heroCount = 0;

			// Counts owned heroes only among keys 1500 to 1500+Count-1.
			for ( int i = 0; i < UserData._myHeroData.Count; ++i )
			{
				if ( UserData._myHeroData.ContainsKey ( (ePrefabs)(1500 + i) ) )
				{
					if ( UserData._myHeroData [ (ePrefabs)(1500 + i) ]._bOwned )
						heroCount++;
				}
			}
			Debug.LogWarning("용병수 : " + heroCount);
			this._needGold = (int)(DBLoader.rewardDts[0].HerosVal[0] * Mathf.Pow((float)heroCount, 3) + DBLoader.rewardDts[0].HerosVal[1]);
			result = _needGold;

		}

		return (int)result;
	}

	public int GetNeedWood() {
		if (this.GetBldgData().IndexName == "bldg_workerhut" && this._upgradeCnt == 0 || this.GetBldgData().IndexName == "bldg_workerhut_02" && this._upgradeCnt == 0)
			return 0;

		if (this.GetBldgData().UpgradeCnt != -1)
			if (_upgradeCnt >= GetBldgData().UpgradeCnt)
				return 0;

		double result = _needWood;

		// Wood uses MagnifyRes and rounds to 1 decimal; the final cast truncates, so 12.9 becomes
		// 12.
		for (int i = 0, cnt = _upgradeCnt; i < cnt; i++) {
			if (result > 9)
				result = Math.Round(result * GetBldgData().MagnifyRes, 1, MidpointRounding.AwayFromZero);
			else
				result *= GetBldgData().MagnifyRes;		
		}

		return (int) result;
	}

	public int GetNeedJewel() {
		if (this.GetBldgData().IndexName == "bldg_workerhut" && this._upgradeCnt == 0 || this.GetBldgData().IndexName == "bldg_workerhut_02" && this._upgradeCnt == 0)
			return 0;

		if (this.GetBldgData().UpgradeCnt != -1)
			if (_upgradeCnt >= GetBldgData().UpgradeCnt)
				return 0;

		double result = _needJewel;

		for (int i = 0, cnt = _upgradeCnt; i < cnt; i++) {
			if (result > 9)
				result = Math.Round(result * GetBldgData().MagnifyRes, 1, MidpointRounding.AwayFromZero);
			else
				result *= GetBldgData().MagnifyRes;		
		}

		return (int) result;
	}

	public int GetNeedTime() {
		if (this.GetBldgData().IndexName == "bldg_workerhut" && this._upgradeCnt == 0)
			return 3;

		if (this.GetBldgData().IndexName == "bldg_workerhut_02" && this._upgradeCnt == 0)
		{
			return 0;
		}

		if (GetBldgData().UpgradeCnt != -1)
			if (_upgradeCnt >= GetBldgData().UpgradeCnt)
				return 0;

		// The time multiplier is applied at least once even at upgrade 0, and the result is
		// truncated to int at each step. With 60 s, 1.5 and two upgrades: 60, then 90, then 135.
		int result = _needTime;
		int cnt = _upgradeCnt;
		if (cnt == 0)
			cnt = 1;

		for (int i = 0; i < cnt; i++) {
			float fTime = result * ((float)GetBldgData().MagnifyTime);
			result = (int)fTime;
		}

		// 즉시 건설 패치
		if (UserData._buildInstantly == 1) {
			return 0;
		}

		return result;
	}

	public int GetNeedStone() {
		// Stone is charged only for the first build.
		if (this._upgradeCnt == 0)
			return GetBldgData().NeedStone;

		return 0;
	}

	public void UpdateUserData() {
		GameSceneClass._gUiCurrency.UpdateGold(-GetNeedGold(), true);
		GameSceneClass._gUiCurrency.UpdateWood(-GetNeedWood(), true);
		GameSceneClass._gUiCurrency.UpdateJewel(-GetNeedJewel(), true);
	}
}
