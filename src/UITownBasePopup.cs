/*
 * Shows the detail popup for one town building, with its costs, build time, description and level
 * art, and lets the player build or upgrade it. InitUI fills every part from the given Bldg and
 * then picks one of three states: maxed out, idle with a Build or level-up button, or under
 * construction with a gage fed by a tagged MEC coroutine. The arrow buttons slide the panel off
 * screen, hide it and ask the town root to show another building; the popup that opens then slides
 * in from the side set in _ani. OnClickBuy depends on _needCheck and _hallLvCheck, which
 * CheckTextColor and HallLvCheck set during InitUI.
 */
using System.Collections.Generic;
using DG.Tweening;
using MovementEffects;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UITownBasePopup : UIPopup
{
    public UITownSidePopup _sidePopup;

    public GameObject _goGageLayout;
    public GameObject _gameObject;
    public GameObject _goComplete;
    public GameObject _goLeftBtn;
    public GameObject _goRightBtn;
    public GameObject _goCompleteBtn;

    public RectTransform _rtGageBar;
    public Button _btnBuy;
    public Text _txtTitle;
    public Text _txtBtn;
    public Text _txtDesc;
    public Text _txtUpDesc;
    public Text _txtNeedGold;
    public Text _txtNeedWood;
    public Text _txtNeedJewel;
    public Text _txtNeedTime;
    public Text _txtGageTime;
    public Text _txtNeedStone;
    public Bldg _bldg;

    public Sprite _btnBlack;
    public Sprite _btnGreen;

    public bool _needCheck; //배치 가능 유무

    public SkeletonGraphic _uiSpine;
    /// <summary>
    /// Set while a slide tween runs, so further arrow clicks are ignored until the tween's
    /// OnComplete clears it.
    /// </summary>
    private bool _tweening;

    /// <summary>
    /// Kill(true) completes the previous sequence in StartGage, and a fresh empty one replaces it.
    /// </summary>
    Sequence _seq;
    /// <summary>
    /// Records that the buy button is blocked by the town-hall level rather than by resources, so
    /// OnClickBuy can show the matching alert.
    /// </summary>
    private bool _hallLvCheck = false;
    
    public override void Awake()
    {
        base.Awake();

        if (_btnBuy != null)
        {
            _btnBuy.onClick.AddListener(OnClickBuy);
        }

        if (_sidePopup == null)
        {
            _sidePopup = GetComponent<UITownSidePopup>();
        }

        // The complete button, which lets OnClickComplete end a running timer, is hidden when the
        // first game-version row's build type is LIVE and shown for any other build type.
        if(DBLoader.gameVersionDts[0].BuildType.Equals("LIVE"))
        {
            _goCompleteBtn.SetActive(false);
        } 
        else 
        {
            _goCompleteBtn.SetActive(true);
        }
    }

    private void OnDisable()
    {
        // Uses the same per-building tag as StartGage, so only this building's gage coroutine
        // stops while the popup is hidden.
        Timing.KillCoroutines(string.Format("Gage_BasePopup_{0}", _bldg._bldgNo));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Puts the panel back at x 0 and keeps its y, so a popup that was slid away by MoveX
        // reopens centred.
        _scaleTs.transform.localPosition = new Vector2(0,_scaleTs.transform.localPosition.y);
    }

    public void OnClickLeft()
    {
        MGSound._instance.playEff("fx_click_02");
        // The left arrow slides the panel toward +x and the right arrow toward -x.
        MoveX(1);
    }

    public void OnClickRight()
    {
        MGSound._instance.playEff("fx_click_02");
        MoveX(-1);
    }

    /// <summary>
    /// Slides the panel 1235 units in the given direction over 0.45 s and disables outside-click
    /// closing meanwhile. When the slide ends, it hides this popup and calls the town root with the
    /// opposite sign, so direction -1 passes 1.
    /// </summary>
    private void MoveX(int direction)
    {
        if (_tweening)
        {
            return;
        }
        _tweening = true;
        _outSideClose = false;
        
        _scaleTs.DOLocalMoveX(1235 * direction,0.45f).OnComplete(() =>
        {
            _tweening = false;
            _outSideClose = true;
            gameObject.SetActive(false);            
            GameSceneClass._gTownUiRoot.OnMoveAniBldgShow(_bldg._bldgNo, direction == -1 ? 1 : -1);
        });
    }
    
    /// <summary>
    /// Starts the panel 1235 * _ani units to one side and slides it to x 0; with _ani 1 it starts
    /// at x 1235. Both base popups' _ani are then zeroed, so the next plain open skips the slide.
    /// </summary>
    private void InitMoveX()
    {
        _tweening = false;
        _outSideClose = false;
        _scaleTs.localPosition = new Vector2(1235 * _ani ,_scaleTs.localPosition.y);
        _scaleTs.DOLocalMoveX(0, 0.45f).OnComplete(() =>
        {
            _outSideClose = true;
            _tweening = false;
        });
        GameSceneClass._gTownUiRoot._basePopup[0]._ani = 0;
        GameSceneClass._gTownUiRoot._basePopup[1]._ani = 0;
 
    }

    private void ArrowBtnActive()
    {
        _goLeftBtn.SetActive(true);
        _goRightBtn.SetActive(true);
        
        // Both arrows start visible; index 1 hides the left arrow and index 8 hides the right one,
        // using the index the town root gives for this building number.
        var i = GameSceneClass._gTownUiRoot.GetBldgIdx(_bldg._bldgNo);

        if (i == 1)
        {
            _goLeftBtn.SetActive(false);
        }
        if (i == 8)
        {
            _goRightBtn.SetActive(false);
        }
    }
    
    /// <summary>
    /// Sets _bldg, which every other method here reads, so it has to run before anything else uses
    /// the popup.
    /// </summary>
    public void InitUI(Bldg bldg)
    {
        if (_gameObject == null)
        {
            _gameObject = this.gameObject;
        }
        _gameObject.SetActive(true);
        _goComplete.SetActive(false);
        _bldg = bldg;
        print(_bldg.GetBldgData().IndexName);
        MGSound._instance.playEff(_bldg.GetBldgData().IndexName);
        if (_ani != 0)
        {
            InitMoveX();
        }
        ArrowBtnActive();
        if (_sidePopup != null)
        {
            _sidePopup._bldg = bldg;
            _sidePopup.Init(this);   
        }
        _btnBuy.gameObject.SetActive(true);
        _rtGageBar.sizeDelta = new Vector2(0f, _rtGageBar.sizeDelta.y);
        
        if (Global._spineBldgDic.ContainsKey(_bldg.GetBldgData().IndexName))
        {
            _uiSpine.skeletonDataAsset = Global._spineBldgDic[_bldg.GetBldgData().IndexName];
        }
        else
        {
            // Falls back to the bldg_storage skeleton when no Spine asset is stored under the
            // building's index name.
            _uiSpine.skeletonDataAsset = Global._spineBldgDic["bldg_storage"];
        }
        // The skin is Lv_ plus the upgrade count, except that count 0 uses Lv_1.
        _uiSpine.initialSkinName = string.Format("Lv_{0}",_bldg._upgradeCnt > 0 ? _bldg._upgradeCnt : 1);
        _uiSpine.Initialize(true);
        _uiSpine.gameObject.SetActive(false);
        _uiSpine.gameObject.SetActive(true);

        NeedTextSetting();
        TextSetting();
        CheckTextColor();
        
        // Three cases. A count at or above the data's UpgradeCnt means maxed, so only the complete
        // marker shows. An _endTime of 0 or -1 means no timer, so the button reads Build at level
        // 0 or Lv n+1 plus the upgrade text. Any other _endTime is a running timer, which
        // StartGage shows.
        if (_bldg._upgradeCnt >= _bldg.GetBldgData().UpgradeCnt)
        {
            _goComplete.SetActive(true);
            _goGageLayout.SetActive(false);
            _btnBuy.gameObject.SetActive(false);
        }
        else if (_bldg._endTime == 0 || _bldg._endTime == -1)
        {
            if (_bldg._upgradeCnt == 0) //업그레이드 안했을경우
            {
                _txtBtn.text = Global.getText("UI_Town_Build");
                _txtBtn.GetComponent<Text>().color = Color.white;
            }
            else
            {
                _txtBtn.text = string.Format("Lv{0} {1}", _bldg._upgradeCnt + 1,Global.getText("UI_Town_Upgrade")); //건물 레벨업
            }
            _goGageLayout.SetActive(false);
        }
        else
        {   
            StartGage();
        }
        // Runs last so that a hall-level shortfall overrides the button text and the sprite set
        // above.
        HallLvCheck();
    }

    void HallLvCheck()
    {
        _hallLvCheck = false;
        // The hall level is the upgrade count of the user's first building entry; for example,
        // RequiredHallLv 3 with a count of 2 blocks the button.
        if (_bldg.GetBldgData().RequiredHallLv > UserData._myBldgData[0]._upgradeCnt)
        {
            _btnBuy.GetComponent<Image>().sprite = _btnBlack;
            _txtBtn.text = string.Format(Global.getText("UI_Town_TownRequire_Text"),_bldg.GetBldgData().RequiredHallLv);
            _needCheck = false;
            _hallLvCheck = true;
        }
    }
    
    public void StartGage()
    {
        GageSetting();
        _btnBuy.gameObject.SetActive(false);
        _goGageLayout.SetActive(true);

        _seq.Kill(true);
        _seq = DOTween.Sequence();

        // The tag includes the building number, so OnDisable and UpdateGage can stop exactly this
        // coroutine.
        Timing.RunCoroutine(UpdateGage(), string.Format("Gage_BasePopup_{0}", _bldg._bldgNo));
    }
    
    public void OnClickBuy()
    {
        // A blocked purchase only shows an alert: the hall-level text when HallLvCheck caused the
        // block, otherwise the resource text.
        if (!_needCheck)
        {
            if (_hallLvCheck)
            {
                GameSceneClass._gUiRoot.ShowSimpleAlert(string.Format(Global.getText("UI_Town_TownRequire_Text"),_bldg.GetBldgData().RequiredHallLv));
            }
            else
            {
                GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("Need_Res"));
            }
            
            print("재화 부족-------------------");
            return;
        }

        var townUiRoot = GameSceneClass._gTownUiRoot;

        // An upgrade starts its timer here. The start is now and the end is now plus GetNeedTime,
        // for example 1000 + 600 = 1600. The user data, the matching list cell and the map
        // building then start their gages.
        if (_bldg._upgradeCnt >= 1)//업그레이드 일 경우
        {
            UIBldgListCell cell = null; //유아이 셀 하나 불러와서 텍스트 맞추기 위함.

            // Looks through the town root's cell list for the cell with this building number.
            for (int i = 0; i < townUiRoot._cellList.Count; i++)
            {
                if (townUiRoot._cellList[i]._bldg._bldgNo == _bldg._bldgNo)
                {
                    cell = townUiRoot._cellList[i];
                    break;
                }
            }

            var unixTime = Util.GetUnixTime();

            _bldg._startTime = unixTime;
            _bldg._endTime = unixTime + _bldg.GetNeedTime();
            
            _bldg.UpdateUserData();

            cell.StartGage();
            townUiRoot._mapBldgDic[_bldg._bldgNo].StartGage();
            
            GameSceneClass._gTownUiRoot.UpdateTextColor();
            GameSceneClass._gTownUiRoot.BuildListActive(false);
            OnClose();
        }
        else //처음 건설 할 경우
        {
            // A first build starts no timer; it closes the popup and hands placement to the town
            // root through BldgBatch.
            OnClose();
            townUiRoot.BuildListActive(false);
            townUiRoot.BldgBatch();
        }

        CheckTextColor();

    }
    
    /// <summary>
    /// The bar width follows the elapsed fraction. With GetNeedTime 600 and 150 s left, percent = 1
    /// - 150/600 = 0.75 and the width is 276 * 0.75 = 207.
    /// </summary>
    void GageSetting()
    {

        var needTime = _bldg._endTime - Util.GetUnixTime();
        var percent = 1f - (float) needTime / (float) _bldg.GetNeedTime();

        _rtGageBar.sizeDelta = new Vector2(276f * percent, _rtGageBar.sizeDelta.y);
    }

    /// <summary>
    /// Runs every 0.2 s and refreshes the remaining-time text and the bar the same way GageSetting
    /// does.
    /// </summary>
    IEnumerator<float> UpdateGage()
    {
        while (true)
        {
            var curTime = _bldg._endTime - Util.GetUnixTime();
            var percent = 1f - (float) curTime / (float) _bldg.GetNeedTime();

            _txtGageTime.text = string.Format("{0}", Util.GetReplaceTime(curTime));
            _rtGageBar.sizeDelta = new Vector2(276f * percent, _rtGageBar.sizeDelta.y);

            // Stops once time has run out, or when _buildInstantly is 1, unless the building is a
            // bldg_workerhut at count 0. It then sets _endTime to -1 and reruns InitUI, which
            // shows the idle state instead of restarting the gage.
            if (curTime < 0 || (UserData._buildInstantly == 1 && (_bldg.GetBldgData().IndexName != "bldg_workerhut" || _bldg._upgradeCnt != 0)))
            {
                Timing.KillCoroutines(string.Format("Gage_BasePopup_{0}", _bldg._bldgNo));
                _txtGageTime.text = Global.getText("UI_Need_Bldg");

                _bldg._endTime = -1;
                InitUI(_bldg);
                break;
            }

            yield return Timing.WaitForSeconds(0.2f);
        }
    }
    
    public void OnClickComplete()
    {
        // Only timers with _endTime above 1 are moved to end one second from now; UpdateGage then
        // finishes on a tick after that moment.
        if (_bldg._endTime > 1)
        {
            _bldg._endTime = Util.GetUnixTime() + 1;
        }
    }
    
    /// <summary>
    /// Each of the four resources is compared with the building's need. Any shortfall tints that
    /// cost text and clears _needCheck, and the button is green only when all four are covered.
    /// </summary>
    public void CheckTextColor()
    {
        _needCheck = true;
        if (UserData._myRealGold >= _bldg.GetNeedGold())
        {
            _txtNeedGold.color = Color.white;
        }
        else
        {
            _txtNeedGold.color = new Color(0.8627451f, 0, 0.011764706f, 1);
            _needCheck = false;
        }

        if (UserData._myWood >= _bldg.GetNeedWood())
        {
            _txtNeedWood.color = Color.white;
        }
        else
        {
            _txtNeedWood.color = new Color(0.8627451f, 0, 0.011764706f, 1);
            _needCheck = false;
        }

        if (UserData._myJewel >= _bldg.GetNeedJewel())
        {
            _txtNeedJewel.color = Color.white;
        }
        else
        {
            _txtNeedJewel.color = new Color(0.8627451f, 0, 0.011764706f, 1);
            _needCheck = false;
        }

        if (UserData._myRealEnhanceStone >= _bldg.GetNeedStone())
        {
            _txtNeedStone.color = Color.white;
        }
        else
        {
            _txtNeedStone.color = new Color(0.8627451f, 0, 0.011764706f, 1);
            _needCheck = false;
        }

        if (!_needCheck)
        {
            _btnBuy.GetComponent<Image>().sprite = _btnBlack;
        }
        else
        {
            _btnBuy.GetComponent<Image>().sprite = _btnGreen;
        }
    }

    public void NeedTextSetting()
    {
        _txtNeedGold.text = Util.GetThousandCommaText(_bldg.GetNeedGold());
        _txtNeedWood.text = Util.GetThousandCommaText(_bldg.GetNeedWood());
        _txtNeedJewel.text = Util.GetThousandCommaText(_bldg.GetNeedJewel());
        _txtNeedStone.text = Util.GetThousandCommaText(_bldg.GetNeedStone());
        _txtNeedTime.text = string.Format("{0}", Util.GetReplaceTime(_bldg.GetNeedTime()));

        // At level 0 the title is the plain name; otherwise LVn with the current count comes
        // before it.
        if (_bldg._upgradeCnt == 0)
        {
            _txtTitle.text = Global.getText(_bldg.GetBldgData().IndexName);
            
        }
        else
        {
            _txtTitle.text = string.Format("LV{0}  {1}", _bldg._upgradeCnt, Global.getText(_bldg.GetBldgData().IndexName));
        }
    }

    public void TextSetting()
    {
        // The description key is the BldgType followed by _desc.
        _txtDesc.text = Global.getText(string.Format("{0}_desc", _bldg.GetBldgData().BldgType));

        if (_bldg.GetBldgData().BldgType == "townhall")
        {
            //레벨 될때 개방할 건물 2개 불러서 텍스트에 기입
            var bldgList = new List<string>();
            
            // Collects up to two entries of type bldg, in data order, whose RequiredHallLv equals
            // the next hall level. The second slot is empty when only one is found, and the text
            // stays unchanged when none is found.
            for (int i = 0; i < DBLoader.bldgDts.Count; i++)
            {
                if (DBLoader.bldgDts[i].Type == "bldg" && DBLoader.bldgDts[i].RequiredHallLv == _bldg._upgradeCnt + 1)
                {
                    bldgList.Add(DBLoader.bldgDts[i].IndexName);
                }
                if (bldgList.Count >= 2)
                    break;
            }

            if (bldgList.Count != 0)
            {
                _txtUpDesc.text = string.Format(Global.getText("townhall_desc2"), Global.getText(bldgList[0]),
                    bldgList.Count > 1 ? Global.getText(bldgList[1]) : string.Empty);    
            }
        }
        else if (_bldg.GetBldgData().BldgType == "workerhut")
        {
            // The workerhut text receives the next level and the current count as its two
            // arguments.
            _txtUpDesc.text = string.Format(Global.getText("workerhut_desc2"), _bldg._upgradeCnt + 1, _bldg._upgradeCnt);
        }
        else if (_bldg.GetBldgData().BldgType == "barrack")
        {
            _txtUpDesc.text = Global.getText("barrack_desc2");
        }

        else if (_bldg.GetBldgData().BldgType == "forge")
        {
            _txtUpDesc.text = Global.getText("forge_desc2");
        }

        else if (_bldg.GetBldgData().BldgType == "guild")
        {
            _txtUpDesc.text = Global.getText("guild_desc2");
        }
        else if (_bldg.GetBldgData().BldgType == "lab")
        {
            _txtUpDesc.text = Global.getText("lab_desc2");
        }
        else if (_bldg.GetBldgData().BldgType == "manatree")
        {
            _txtUpDesc.text = Global.getText("manatree_desc2");
        }
        else if (_bldg.GetBldgData().BldgType == "storage")
        {
            // Appends the bldg_storage UpgradeVal, truncated to int, after a plus sign.
            _txtUpDesc.text = string.Format("{0} +{1}",Global.getText("storage_desc2"), (int)DBLoader.GetBldgData("bldg_storage").UpgradeVal);
        }

        // A maxed building replaces any type-specific text with the max-level text.
        if (_bldg._upgradeCnt >= _bldg.GetBldgData().UpgradeCnt)
        {
            _txtUpDesc.text = Global.getText("UI_Town_UpgradeMax");
        }
    }
}
