/*
 * Purchase confirmation popup drawn from a shop popup's current item. DrawUI picks one of three
 * layouts from the item name. A name containing box_ is checked first and shows the item sprite at
 * native size with its localized item text. A name containing set_ shows the set icon whose index
 * equals IconName. Anything else copies the shop's description and shows the icon matching its
 * icon type. Each branch hides the objects of the other layouts, so a reused popup shows no
 * leftovers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupPurchased : UIPopup
{
	public GameObject[] _iconObjs;

	public GameObject[] _setIcon;

	public Text _txtDesc;

	public Image _imgBox;

	public void DrawUI(UIPopupShop shopPopup)
	{
		// Sorts the popup on top when it opens; OnClickBtn clears this before closing if the map
		// UI is visible.
		this._topUISort = true;
		base.gameObject.SetActive(true);
		if (shopPopup._shopData.Name.Contains("box_"))
		{
			for (int i = 0; i < this._iconObjs.Length; i++)
			{
				this._iconObjs[i].SetActive(false);
			}
			for (int j = 0; j < this._setIcon.Length; j++)
			{
				this._setIcon[j].SetActive(false);
			}
			this._imgBox.gameObject.SetActive(true);
			this._imgBox.sprite = MGRes.instance.GetItemSprite((int)shopPopup._shopData.BasicVal[0]);
			this._imgBox.SetNativeSize();
			this._txtDesc.text = TextLoader.GetLocalizedText(eLocalTextType.ITEM, (int)shopPopup._shopData.BasicVal[0]);
			return;
		}
		if (shopPopup._shopData.Name.Contains("set_"))
		{
			for (int k = 0; k < this._setIcon.Length; k++)
			{
				this._setIcon[k].SetActive(Convert.ToInt32(shopPopup._shopData.IconName) == k);
			}
			for (int l = 0; l < this._iconObjs.Length; l++)
			{
				this._iconObjs[l].SetActive(false);
			}
			this._txtDesc.text = string.Empty;
			this._imgBox.gameObject.SetActive(false);
			return;
		}
		this._imgBox.gameObject.SetActive(false);
		this._txtDesc.text = shopPopup._txtDesc.text;
		for (int m = 0; m < this._iconObjs.Length; m++)
		{
			this._iconObjs[m].SetActive((int)shopPopup._iconType == m);
		}
		for (int n = 0; n < this._setIcon.Length; n++)
		{
			this._setIcon[n].SetActive(false);
		}
	}

	public void OnClickBtn()
	{
		MGSound._instance.playEff("fx_click_02", 1f, false);
		if (GameSceneClass._gUIMap != null && GameSceneClass._gUIMap.gameObject.activeSelf)
		{
			this._topUISort = false;
		}
		this.OnClose();
	}
}
