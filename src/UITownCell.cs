/*
 * Fills one row of the town building list for a building data entry: icon, name, cost for each
 * resource, and a bonus text based on level. MakeCell stores the Bldg and the data, and
 * NeedTextSetting then loads the current upgrade count from UserTownData. DescTextSetting and
 * NeedCheck run afterwards and rely on that count, so the order matters. Costs come from a
 * throwaway Bldg copied from the data at that count. NeedCheck tints costs the player cannot
 * afford and sets _needCheck, which Buy requires before it writes user data.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class UITownCell : MonoBehaviour
{
    public Bldg _bldg;
    public Button _btnBuy;
    public Text _goldPrice;
    public Text _woodPrice;
    public Text _jewelPrice;
    public Text _txtNeedLevel;
    public Text _txtPercentVal;
    public Text _txtDesc;

    public GameObject _goldObj;
    public GameObject _woodObj;
    public GameObject _jewelObj;
    
    public GameObject _needGroupObj;
    public GameObject _needLevelObj;
    public GameObject _maxLaoutObj;
    
    public bool _needCheck; //배치 가능 유무

    public Text _txtName;
    public Text _txtUpCnt;
    public Image _imgIcon;
    public Image _imgLock;
    
    public Sprite _btnGray;
    public Sprite _btnGreen;

    /// <summary>
    /// Filled by NeedTextSetting from UserTownData; DescTextSetting, NeedCheck and Buy read it, so
    /// it holds an old value until NeedTextSetting runs.
    /// </summary>
    public int _upgradeCnt;
    public GDEBldgData _upgradeData;


    public void MakeCell(GDEBldgData bldgData, Bldg bldg)
    {
        _bldg = bldg;
        _upgradeData = bldgData;
        
        if (Global._sprDic.ContainsKey(string.Format("Icon_{0}",bldgData.IndexName)))
        {
            _imgIcon.sprite = Global._sprDic[string.Format("Icon_{0}", bldgData.IndexName)];
            _imgIcon.color = Color.white;
        }
        else
        {
            // A missing icon falls back to the popup_back_board2 sprite, darkened to 0.3 grey.
            _imgIcon.sprite = Global._sprDic["popup_back_board2"];
            _imgIcon.color = new Color(0.3f, 0.3f, 0.3f);
        }
        
        _txtName.text = Global.getText(bldgData.IndexName);
        
        NeedTextSetting();

        NeedCheck();

        DescTextSetting();
    }

    public void DescTextSetting()
    {
        _txtPercentVal.gameObject.SetActive(true);
        
        // The bonus depends on the index name. With UpgradeVal 5 and count 3, manatree_01
        // multiplies and shows +15%, while manatree_03 adds and shows 8.
        if (_upgradeData.IndexName == "bldg_manatree_01")
        {
            _txtName.text = string.Format("{0} (+{1}%)", Global.getText(_upgradeData.IndexName), _upgradeCnt * _upgradeData.UpgradeVal);
            _txtPercentVal.text = string.Format("{0}%", _upgradeCnt * _upgradeData.UpgradeVal);
        }
        else if (_upgradeData.IndexName == "bldg_manatree_02")
        {
            _txtName.text = string.Format("{0} (+{1}%)", Global.getText(_upgradeData.IndexName), _upgradeCnt * _upgradeData.UpgradeVal);
            _txtPercentVal.text = string.Format("{0}%", _upgradeCnt * _upgradeData.UpgradeVal);
        }
        else if (_upgradeData.IndexName == "bldg_manatree_03")
        {
            _txtName.text = string.Format("{0} (+{1})", Global.getText(_upgradeData.IndexName), _upgradeCnt + _upgradeData.UpgradeVal);
            _txtPercentVal.text = string.Format("{0}", _upgradeCnt + _upgradeData.UpgradeVal);
        }
        else if (_upgradeData.IndexName == "bldg_lab_01")
        {
            _txtUpCnt.text = string.Format("{0}", _upgradeCnt);
            _txtPercentVal.text = string.Format("+{0}",_upgradeCnt * _upgradeData.UpgradeVal);
        }
        else if (_upgradeData.IndexName == "bldg_lab_02")
        {
            _txtUpCnt.text = string.Format("{0}", _upgradeCnt);
            _txtPercentVal.text = string.Format("{0}%",_upgradeCnt * _upgradeData.UpgradeVal);
        }
        
        else if (_upgradeData.IndexName == "bldg_lab_05")
        {
            _txtUpCnt.text = string.Format("{0}", _upgradeCnt);
            // Shows 100 minus count times |UpgradeVal*100|; with UpgradeVal -0.05 and count 4,
            // that is 100 - 20 = 80%.
            _txtPercentVal.text = string.Format("{0} {1}%",Global.getText("UI_Town_Lab_Need"), 100 - (_upgradeCnt * Mathf.Abs(_upgradeData.UpgradeVal * 100)));
        }
        else if (_upgradeData.IndexName == "bldg_lab_03")
        {
            _txtUpCnt.text = string.Format("{0}", _upgradeCnt);
            _txtPercentVal.text = string.Format("{0}%",_upgradeCnt * _upgradeData.UpgradeVal);
        }
        else if (_upgradeData.IndexName == "bldg_lab_04")
        {
            _txtUpCnt.text = string.Format("{0}", _upgradeCnt);
            _txtPercentVal.text = string.Format("{0}%",_upgradeCnt * _upgradeData.UpgradeVal);
        }
        else if (_upgradeData.IndexName.Contains("bldg_forge_"))
        {
            // Shows the next level's value: with UpgradeVal 0.1 and count 2, (2+1) * 10 = 30%.
            _txtPercentVal.text = string.Format("{0}%", (int)((_upgradeCnt + 1) * (_upgradeData.UpgradeVal * 100)));
        }
        else if (_upgradeData.IndexName.Contains("bldg_barrack_04")
                 || _upgradeData.IndexName.Contains("bldg_barrack_05")
                 || _upgradeData.IndexName.Contains("bldg_barrack_06")
                 || _upgradeData.IndexName.Contains("bldg_barrack_07"))

        {
            _txtPercentVal.text = string.Format("{0}%", (int)((_upgradeCnt + 1) * (_upgradeData.UpgradeVal * 100)));
        }
        else
        {
            // Any other building gets no bonus text.
            _txtPercentVal.gameObject.SetActive(false);
        }
    }//건물 업그레이드에 따라 텍스트 정해주기

    public void NeedTextSetting()
    {
        _upgradeCnt = UserTownData.GetUpgradeCnt(_upgradeData.IndexName);
        // Only resources with a positive cost are shown and added to list, which is then used to
        // size them.
        var list = new List<GameObject>();
        
        var tempBldg = new Bldg();
         tempBldg.CopyData(_upgradeData);
         tempBldg._upgradeCnt = _upgradeCnt;
         
         if (tempBldg.GetNeedGold() <= 0)
         {
             _goldObj.SetActive(false);
         }
         else
         {
             _goldObj.SetActive(true);
             list.Add(_goldObj);
             _goldPrice.text = Util.GetThousandCommaText(tempBldg.GetNeedGold());                
         }
         
         if (tempBldg.GetNeedWood() <= 0)
         {
             _woodObj.SetActive(false);
         }
         else
         {
             _woodObj.SetActive(true);
             list.Add(_woodObj);
             _woodPrice.text = Util.GetThousandCommaText(tempBldg.GetNeedWood());                
         }
         
         if (tempBldg.GetNeedJewel() <= 0)
         {
             _jewelObj.SetActive(false);
         }
         else
         {
             _jewelObj.SetActive(true);
             list.Add(_jewelObj);
             _jewelPrice.text = Util.GetThousandCommaText(tempBldg.GetNeedJewel());                
         }
         
         for (int i = 0; i < list.Count; i++)
         {
             var rt =  list[i].GetComponent<RectTransform>();
             // 3f / list.Count >= 3 holds only when a single cost is shown, and that box widens to
             // 135; with two or three costs each keeps 90.
             rt.sizeDelta = new Vector2(90 * (3f / list.Count >= 3f ? 1.5f : 1) , rt.sizeDelta.y);
         }
    }

    /// <summary>
    /// Writes user data through a temporary Bldg at the stored count, but only when the last
    /// NeedCheck found all costs affordable.
    /// </summary>
    public void Buy()
    {
        if (_needCheck)
        {
            var tempBldg = new Bldg();
            tempBldg.CopyData(_upgradeData);
            tempBldg._upgradeCnt = _upgradeCnt;
            tempBldg.UpdateUserData();
        }
    }

    /// <summary>
    /// Checks gold, wood and jewel. Any shortfall tints that price and clears _needCheck, and the
    /// button stays gray unless all three pass.
    /// </summary>
    public void NeedCheck()
    {
        _needCheck = true;
        var tempBldg = new Bldg();
        tempBldg.CopyData(_upgradeData);
        tempBldg._upgradeCnt = _upgradeCnt;
        
        if (UserData._myRealGold >= tempBldg.GetNeedGold())
        {
            _goldPrice.color = new Color(1, 1, 1, 1);
        }
        else
        {
            _goldPrice.color = new Color(0.8627451f, 0, 0.011764706f, 1);
            _needCheck = false;
        }
        if (UserData._myWood >= tempBldg.GetNeedWood())
        {
            _woodPrice.color = new Color(1, 1, 1, 1);
        }
        else
        {
            _woodPrice.color = new Color(0.8627451f, 0, 0.011764706f, 1);
            _needCheck = false;
        }
        if (UserData._myJewel >= tempBldg.GetNeedJewel())
        {
            _jewelPrice.color = new Color(1, 1, 1, 1);
        }
        else
        {
            _jewelPrice.color = new Color(0.8627451f, 0, 0.011764706f, 1);
            _needCheck = false;
        }

        if (!_needCheck)
        {
            _btnBuy.GetComponent<Image>().sprite = _btnGray;
        }
        else
        {
            _btnBuy.GetComponent<Image>().sprite = _btnGreen;
        }
    }
}
