/*
 * sItemOption records one item option: ability, suffix, gem-slot index and value. Item holds an
 * inventory entry whose _iNo keys into DBLoader item data, and it derives rating and equipment
 * category from its fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public struct sItemOption
{
	public int _abilIdx;
	public int _suffixIdx;
	public int _etcIdx;
	public float _value;

	/// <summary>
	/// Gem-slot index defaults to -1 and value to 0 for options without a gem.
	/// </summary>
	public void SetOption(int abilIdx, int suffixIdx, int etcIdx = -1, float value = 0f)
	{
		this._abilIdx = abilIdx;		// 능력치 번호
		this._suffixIdx = suffixIdx;	// 접두사
		this._etcIdx = etcIdx;			// 보석 홈 번호
		this._value = value;			// 보석 수치
	}
}

[Serializable]
public class Item {
	public int _iNo;		// itemData.Index
	public int _rating;
	public bool _unknown;
	public int _idx;
	public int _slotIdx;
	public int _open; // 미확인 처리
	public bool _newIcon;

	public int _upgradeCnt;	// 강화 횟수

	public List<sItemOption> _optionList = new List<sItemOption>();
	
	public GameDataEditor.GDEItemData GetItemData() {
		return DBLoader.GetItemData(this._iNo);
	}

	/// <summary>
	/// Copies identity and display fields only; _open, _upgradeCnt and _optionList are left as they
	/// are.
	/// </summary>
	public void CopyItem(Item item) {
		_iNo		= item._iNo;	
		_rating		= item._rating;	
		_unknown	= item._unknown;	
		_idx		= item._idx;	
		_slotIdx	= item._slotIdx;	
		_newIcon	= item._newIcon;
	}

	public eRating GetRating() {
		// Ratings above 4 all become Unique; lower values map straight to the enum value.
		if (_rating > 4)
			return eRating.Unique;
		else
			return (eRating)Enum.ToObject(typeof(eRating), _rating);
	}

	public eEquipment GetEquipmentType() {
		// Ranges use exclusive bounds, so 10005 is a Weapon while 10000 and 10024 are None.
		if (_iNo >= 0 && _iNo <= 6)
			return eEquipment.Res;
		else if (_iNo > 10000 && _iNo < 10024)
			return eEquipment.Weapon;
		else if (_iNo > 20000 && _iNo < 20021)
			return eEquipment.Armory;
		else if (_iNo > 30000 && _iNo < 30026)
			return eEquipment.Accessories;
		else if (_iNo > 50000 && _iNo < 60000)
			return eEquipment.Gem;
		else
			return eEquipment.None;
	}
};
