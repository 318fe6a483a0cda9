/*
 * Builds the shop's tabbed lists once in Awake and switches between tabs. DataLoadShop makes one
 * cell per DBLoader.shopDts row, choosing prefab and scroll list by TapKind; rows with any other
 * TapKind get no cell. Each eShopType value doubles as an index into _cells, _scrolls and
 * _topTgls, so the inspector order of those arrays must follow the enum. Enabling the board or
 * refreshing its colours returns to the Goods tab.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using GameDataEditor;

public class UIShopBoard : UIBoard
{
	/// <summary>
	/// Values are array indices: Goods 0, Battle 1, Box 2, Package 3.
	/// </summary>
	enum eShopType
	{
		Goods,
		Battle,
		Box,
		Package,
	}
	
    public GameObject _goSaleIcon;
    public GameObject[] _cells;
    public ScrollRect[] _scrolls;
    public Toggle[] _topTgls;


	public override void RefreshTextColor ()
	{
		ResetTab (eShopType.Goods);
	}

	void Awake()
	{
		DataLoadShop();
	}

    void Start()
	{
    }

    void OnEnable()
	{
		ResetTab (eShopType.Goods);
    }

	public void OnClickTab(int idx)
	{
		ResetTab ((eShopType)idx);
	}

	/// <summary>
	/// The three Make methods differ only in which cell component receives the row. Scale is reset
	/// to one after reparenting under the scroll content.
	/// </summary>
	void MakeCell( eShopType shopType, GDEShopData shopData )
	{
		int idx = (int)shopType;
		GameObject go = Instantiate(_cells[idx]);
        go.transform.SetParent(_scrolls[idx].content);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIShopBaseCell>().DrawCell(shopData);
        go.SetActive(true);
	}

	void MakePackageCell( eShopType shopType, GDEShopData shopData )
	{
		int idx = (int)shopType;
		GameObject go = Instantiate(_cells[idx]);
        go.transform.SetParent(_scrolls[idx].content);
		go.transform.localScale = Vector3.one;
        go.GetComponent<UIShopPackageCell>().DrawCell(shopData);
        go.SetActive(true);
	}

	void MakeBoxCell( eShopType shopType, GDEShopData shopData )
	{
		int idx = (int)shopType;
		GameObject go = Instantiate(_cells[idx]);
        go.transform.SetParent(_scrolls[idx].content);
		go.transform.localScale = Vector3.one;
		go.GetComponent<UIShopBoxCell>().Init(shopData);
		go.SetActive(true);
	}

	void DataLoadShop()
	{
		for (int i = 0; i < DBLoader.shopDts.Count; ++i)
		{
			switch( DBLoader.shopDts [i].TapKind )
			{
			case "GOODS":
				MakeCell( eShopType.Goods, DBLoader.shopDts[i] );
				break;
            case "BATTLE":
                MakeCell( eShopType.Battle, DBLoader.shopDts[i] );
                break;
			case "PACKAGE":
				MakePackageCell( eShopType.Package, DBLoader.shopDts[i] );
                break;
			case "BOX":
				MakeBoxCell( eShopType.Box, DBLoader.shopDts[i] );
				break;
			}
		}
    }
	/// <summary>
	/// Turns on only the toggle and scroll list at index type and turns the others off, invoking
	/// onValueChanged by hand for each toggle. The selected toggle gets one more listener on every
	/// call, and _scrolls needs at least as many entries as _topTgls.
	/// </summary>
	private void ResetTab(eShopType type = eShopType.Goods )
	{
		for (int i = 0; i < _topTgls.Length; ++i) 
		{
			bool isOn = (i == (int)type);
            if (isOn)
                _topTgls[i].onValueChanged.AddListener((bool a) => { onValueChanged(); });

			_topTgls [i].isOn = isOn;
			_topTgls [i].onValueChanged.Invoke(isOn);
			_scrolls [i].gameObject.SetActive (isOn);
		}
    }
    
    /// <summary>
    /// Snaps each scroll whose content object is active back to its origin.
    /// </summary>
    void onValueChanged()
    {
        for(int i = 0; i < _scrolls.Length; i++)
        {
            if (_scrolls[i].content.gameObject.activeSelf)
                _scrolls[i].content.localPosition = Vector3.zero;
        }
    }
    
    public void PackageCheck()
    {
        for (int i = 0; i < _scrolls[(int)eShopType.Package].content.childCount; i++)
        {
            UIShopPackageCell cell = _scrolls[(int)eShopType.Package].content.GetChild(i).GetComponent<UIShopPackageCell>();
        }
    }

    /// <summary>
    /// Re-runs CheckPurchased on each active battle cell so the overlays follow the current
    /// UserData flags.
    /// </summary>
    public void BattleCellCheck()
    {
        for (int i = 0; i < _scrolls[(int)eShopType.Battle].content.childCount; i++)
        {
            UIShopBaseCell cell = _scrolls[(int)eShopType.Battle].content.GetChild(i).GetComponent<UIShopBaseCell>();
            if(cell.gameObject.activeSelf)
                cell.CheckPurchased();
        }
    }
    public void OnClickShopToggle(int idx)
    {
        PlayerPrefEx.setInt(string.Format("_shopNewMark_{0}", idx), 1);

    }
}
