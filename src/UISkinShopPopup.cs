/*
 * Runs the skin shop popup. _selectIdx picks the slot: 0 for the base, 1 to 4 for minions. The
 * list shows only skins whose type maps to that slot, and the lobby preview shows the equipped
 * skin of each slot. OnClickSkin opens the popup and rebuilds the list from scratch; cells call it
 * again after each purchase or equip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISkinShopPopup : MonoBehaviour
{
	public GameObject						_cell;
	public ScrollRect						_scroll;
	public int								_selectIdx;
	public List<UISkinShopCell>				_cellList = new List<UISkinShopCell>();
	public Spine.Unity.SkeletonGraphic[]	_lobbySpineList;
	public Text[]							_lobbyTxtNameList;
	public GameObject[]						_lobbyLockList;
	//제목
	public Text								_txtTitle;
	//로비 본진
	public Image							_imgLobbyBase;

	/// <summary>
	/// Each of the first three lobby slots has a lock icon tied to one barrack building. An upgrade
	/// count of 1 removes the lock.
	/// </summary>
	public void LobbyLockSetting()
	{
		//해금상태 검사 후 자물쇠 꺼주기
		if(UserTownData.GetUpgradeCnt("bldg_barrack_01") == 1)
		{
			_lobbyLockList[0].SetActive(false);
		}
		else
		{
			_lobbyLockList[0].SetActive(true);
		}

		if(UserTownData.GetUpgradeCnt("bldg_barrack_02") == 1)
		{
			_lobbyLockList[1].SetActive(false);
		}
		else
		{
			_lobbyLockList[1].SetActive(true);
		}

		if(UserTownData.GetUpgradeCnt("bldg_barrack_03") == 1)
		{
			_lobbyLockList[2].SetActive(false);
		}
		else
		{
			_lobbyLockList[2].SetActive(true);
		}
	}

	//초기화
	private void Awake()
	{
		SetLobbyCell();
	}

	private void Start()
	{

	}

	public void Init()
	{
		
	}

	/// <summary>
	/// Slot 0 shows a sprite and other slots reload a Spine. _lobbySpineList and _lobbyTxtNameList
	/// must be at least as long as the equipped list.
	/// </summary>
	public void SetLobbyCell()
	{
		LobbyLockSetting();

		//로비 장착 정보에 따른 셋팅
		for(int i = 0; i < UserSkinData._eqDataList.Count; i++)
		{
			//본진 스킨일 때
			if (i == 0)
			{
				_imgLobbyBase.sprite = MGRes.instance.GetBaseSprite(DBLoader.GetSkinData(UserSkinData._eqDataList[i]).SpineName);
			}
			//유닛 스킨일 때
			else
			{
				_lobbySpineList[i].startingAnimation = DBLoader.GetSkinData(UserSkinData._eqDataList[i]).SpineName;
				_lobbySpineList[i].initialSkinName = DBLoader.GetSkinData(UserSkinData._eqDataList[i]).SkinName;
				_lobbySpineList[i].Initialize(true);
				_lobbySpineList[i].gameObject.SetActive(false);
				_lobbySpineList[i].gameObject.SetActive(true);
			}

			_lobbyTxtNameList[i].text = TextLoader.GetLocalizedText(eLocalTextType.SKINSHOP, UserSkinData._eqDataList[i]);
		}
	}

	private void OnEnable()
	{
		// Moves the top bar behind this popup while it is open and back in front when it closes.
		GameSceneClass._gTopBarUiRoot.transform.SetAsFirstSibling();
	}

	private void OnDisable()
	{
		GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
		gameObject.SetActive(false);
	}

	//-----------------------
	//셀 생성
	public void CreateCellList()
	{
		for(int i = 0; i < DBLoader.skinShopDts.Count; i++)
		{
			//현재 탭에 맞춰 출력
			if(GetTypeIndex(DBLoader.skinShopDts[i].Type) == _selectIdx)
			{
				// SetCell runs before the cell is activated. Each cell is kept in _cellList so
				// RemoveCellList can destroy it on the next rebuild.
				GameObject _go = Instantiate (_cell);
				_go.transform.SetParent(_scroll.content);
				_go.transform.localScale = Vector3.one;

				UISkinShopCell _uiCell = _go.GetComponent<UISkinShopCell>();
				_uiCell.SetCell(DBLoader.skinShopDts[i], this);
				_go.SetActive(true);
				_cellList.Add(_uiCell);
			}
		}
	}
	public int GetTypeIndex(string type)
	{
		switch(type)
		{
			case "BaseBlank":		return 0;
			case "MinionHumanBow":	return 1;
			case "MinionHumanSword":return 2;
			case "MinionHumanBomb":	return 3;
			case "MinionCatapult":	return 4;
		}

		return -1;
	}
	//셀 삭제
	public void RemoveCellList()
	{
		for(int i = 0; i < _cellList.Count; i++)
		{
			Destroy(_cellList[i].gameObject);
		}
		_cellList.Clear();
	}

	//----------------------
	//스킨 클릭
	public void OnClickSkin(int idx)
	{
		GameSceneClass._gLobbyUiRoot.subPopupObj.SetActive(true);
		gameObject.SetActive(true);
		RemoveCellList();
		// The title key is built from the slot: slot 2 reads "UI_Skin_Title_2".
		_selectIdx = idx;

		//출력할 스킨 텍스트
		_txtTitle.text = Global.getText(string.Format("{0}_{1}", "UI_Skin_Title", _selectIdx));

		CreateCellList();
	}

	//닫기
	public void OnClickClose()
	{
		GameSceneClass._gLobbyUiRoot.subPopupObj.SetActive(false);
		gameObject.SetActive(false);
	}

	public void OnClickCellBuy()
	{
		
	}
}
