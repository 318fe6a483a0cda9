/*
 * A list cell for one building shows its name, Spine preview, resource costs and build or upgrade
 * button, and runs a countdown gauge while a build is in progress. MakeCell fills the display from
 * a Bldg, and CheckTextColor and then CheckHallLevel colour the costs and restyle the button.
 * StartGage and CellReset start the UpdateGage coroutine under the tag "Gage_BldgCell_{bldgNo}".
 * That coroutine polls the end time until the build finishes, then raises the level, writes the
 * building back through UserData.SetBldg and rebuilds the cell.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;
using MovementEffects;

public class UIBldgListCell : MonoBehaviour
{
    public Text _txtName;
    public Text _txtGold;
    public Text _txtWood;
    public Text _txtJewel;
    public Text _txtBtn;
    public Text _txtNeedHall;
    public Text _txtStone;
    public Sprite _btnBlack;
    public Sprite _btnGreen;
    public Sprite _btnBlue;
    public Button _btnShowPopup;
    public Bldg _bldg;

    public GameObject _goComplete;
    public GameObject _goSellLaout;
    public GameObject _goGageLaout;
    public GameObject _goNeedHallLayout;
    public RectTransform _rtGageBar;
    public Text _txtGageTime;
    public SkeletonGraphic _uiSpine;

    private Sequence _seq = null;


    private void Awake()
    {

        // Clearing the building here means an OnEnable that runs before MakeCell has been called
        // leaves the cell untouched.
        _bldg = null;
        if (_btnShowPopup == null)
            _btnShowPopup = GetComponent<Button>();

        _btnShowPopup.onClick.AddListener(OnClickCell);

        // Clicks on the cell and on its build button both select this building in the town UI.
        _goSellLaout.GetComponent<Button>().onClick.AddListener(OnClickCell);
    }
    private void OnEnable()
    {
        CellReset();
    }

    public void CellReset()
    {
        if (_bldg != null)
        {
            MakeCell(_bldg);
            // An end time of 0 or -1 means no build is running, and UpdateGage writes -1 when a
            // build finishes, so only a real end time restarts the gauge.
            if (_bldg._endTime != 0 && _bldg._endTime != -1)
            {
                GageSetting();
                Timing.RunCoroutine(UpdateGage(), string.Format("Gage_BldgCell_{0}", _bldg._bldgNo));
            }
        }
    }
    public void MakeCell(Bldg bldg)
    {
        _bldg = bldg;
        _goNeedHallLayout.SetActive(false);
        // Buildings with no entry of their own in the Spine dictionary use the "bldg_storage"
        // skeleton. The asset is only reassigned when it differs.
        if (Global._spineBldgDic.ContainsKey(_bldg.GetBldgData().IndexName))
        {
            if (_uiSpine.skeletonDataAsset != Global._spineBldgDic[_bldg.GetBldgData().IndexName])
            {
                _uiSpine.skeletonDataAsset = Global._spineBldgDic[_bldg.GetBldgData().IndexName];
            }
        }
        else
        {
            if (_uiSpine.skeletonDataAsset != Global._spineBldgDic["bldg_storage"])
            {
                _uiSpine.skeletonDataAsset = Global._spineBldgDic["bldg_storage"];
            }
        }

        // An UpgradeCnt of -1 skips this clamp. Otherwise a level above the data's cap is pulled
        // back to the cap.
        if (_bldg.GetBldgData().UpgradeCnt != -1 && _bldg._upgradeCnt >= _bldg.GetBldgData().UpgradeCnt)
            _bldg._upgradeCnt = _bldg.GetBldgData().UpgradeCnt;

        // Level 0, the unbuilt state, still uses skin "Lv_1". Level 3 uses "Lv_3".
        _uiSpine.initialSkinName = string.Format("Lv_{0}", (_bldg._upgradeCnt > 0) ? _bldg._upgradeCnt : 1);
        _uiSpine.Initialize(true);
        // Turning the object off and back on makes Unity run its OnDisable and OnEnable after the
        // skeleton is reinitialized.
        _uiSpine.gameObject.SetActive(false);
        _uiSpine.gameObject.SetActive(true);
        if (_bldg._upgradeCnt == 0)
        {
            _txtName.text = Global.getText(_bldg.GetBldgData().IndexName);
        }
        else
        {
            _txtName.text = string.Format("LV{0} {1}", _bldg._upgradeCnt, Global.getText(_bldg.GetBldgData().IndexName));
        }

        _txtGold.text = Util.GetThousandCommaText(bldg.GetNeedGold());
        _txtWood.text = Util.GetThousandCommaText(bldg.GetNeedWood());
        _txtJewel.text = Util.GetThousandCommaText(bldg.GetNeedJewel());
        _txtStone.text = Util.GetThousandCommaText(bldg.GetNeedStone());

        CheckTextColor();
        // At or above the upgrade cap the gauge and button are hidden, the complete marker is
        // shown and the building is saved.
        if (_bldg._upgradeCnt >= _bldg.GetBldgData().UpgradeCnt)
        {
            _goGageLaout.SetActive(false);
            _goSellLaout.SetActive(false);
            _goComplete.SetActive(true);
            UserData.SetBldg(_bldg);
        }
    }
    public void CheckHallLevel()
    {
        // If the required hall level is above the level of entry 0 in UserData._myBldgData, this
        // overrides the button that CheckTextColor styled: black sprite, requirement text, and the
        // requirement row shown.
        if (_bldg.GetBldgData().RequiredHallLv > UserData._myBldgData[0]._upgradeCnt)
        {
            _goSellLaout.GetComponent<Image>().sprite = _btnBlack;
            _txtBtn.color = Color.white;
            _txtBtn.text = string.Format(Global.getText("UI_Town_TownRequire_Text"), _bldg.GetBldgData().RequiredHallLv);
            _goNeedHallLayout.SetActive(true);
            _txtNeedHall.text = string.Format(Global.getText("UI_Town_TownRequire_Text"), _bldg.GetBldgData().RequiredHallLv);
        }
    }
    public void CheckTextColor()
    {
        // This flag becomes false if any one of the four resources is short, and then the button
        // text turns red.
        bool ret = true;
        if (_bldg._upgradeCnt > 0)
        {
            _txtBtn.text = Global.getText("UI_Town_Upgrade");
        }
        else
        {
            _txtBtn.text = Global.getText("UI_Town_Build");
            _txtBtn.color = Color.white;
        }

        // Each cost turns red when the player holds less than needed. With 500 gold against a cost
        // of 800, gold shows red.
        if (UserData._myRealGold >= _bldg.GetNeedGold())
            _txtGold.color = Color.black;
        else
        {
            _txtGold.color = Color.red;
            ret = false;
        }

        if (UserData._myWood >= _bldg.GetNeedWood())
            _txtWood.color = Color.black;
        else
        {
            _txtWood.color = Color.red;
            ret = false;
        }
        if (UserData._myJewel >= _bldg.GetNeedJewel())
            _txtJewel.color = Color.black;
        else
        {
            _txtJewel.color = Color.red;
            ret = false;
        }

        if (UserData._myRealEnhanceStone >= _bldg.GetNeedStone())
            _txtStone.color = Color.black;
        else
        {
            _txtStone.color = Color.red;
            ret = false;
        }

        if (!ret)
            _txtBtn.color = Color.red;
        else
            _txtBtn.color = Color.white;

        if (_bldg._upgradeCnt == 0)
            _goSellLaout.GetComponent<Image>().sprite = _btnBlue;
        else
            _goSellLaout.GetComponent<Image>().sprite = _btnGreen;

        // This runs last so that a hall-level requirement overrides the sprite and text set above.
        CheckHallLevel();
    }
    public void OnClickCell()
    {
        GameSceneClass._gTownUiRoot.SetSelectCell(_bldg);
    }
    public void StartBuilding()
    {
        // A positive end time means a build was started, so the gauge runs. Otherwise the build
        // button comes back with the upgrade label.
        if (_bldg._endTime > 0)
        {
            StartGage();
        }
        else
        {
            _goSellLaout.SetActive(true);
            _goGageLaout.SetActive(false);
            _txtBtn.text = Global.getText("UI_Town_Upgrade");
        }
    }
    public void StartGage()
    {
        CheckTextColor();
        _goGageLaout.SetActive(true);
        GageSetting();
        // The previous sequence is killed and completed before a new empty one replaces it.
        _seq.Kill(true);
        _seq = DOTween.Sequence();
        // The tag lets UpdateGage kill its own coroutine when the build finishes.
        Timing.RunCoroutine(UpdateGage(), string.Format("Gage_BldgCell_{0}", _bldg._bldgNo));
        UserData.SetBldg(_bldg);
    }
    private void GageSetting()
    {
        int nowTime = Util.GetUnixTime();
        int curTime = _bldg._endTime - nowTime;
        // The fill is the elapsed fraction of the build time, scaled to a full width of 232. With
        // a need time of 100 and 25 seconds left, the fill is 0.75 and the width is 174.
        float percent = 1 - ((float)curTime / _bldg.GetNeedTime());
        _rtGageBar.sizeDelta = new Vector2(232f * percent, _rtGageBar.sizeDelta.y);
        _txtGageTime.text = string.Format("{0}", Util.GetReplaceTime(curTime));
    }
    IEnumerator<float> UpdateGage()
    {
        while (true)
        {
            int time = Util.GetUnixTime();
            // The start time is overwritten with the current time on every tick, so the value
            // below is the number of seconds left.
            _bldg._startTime = time;
            int curTime = _bldg._endTime - _bldg._startTime;
            float percent = 1 - ((float)curTime / _bldg.GetNeedTime());
            _rtGageBar.sizeDelta = new Vector2(232f * percent, _rtGageBar.sizeDelta.y);
            _txtGageTime.text = string.Format("{0}", Util.GetReplaceTime(curTime));

            // The build finishes once the time runs out, or at once when _buildInstantly is 1,
            // except for a level-0 "bldg_workerhut", which still waits.
            if (curTime < 0 || (UserData._buildInstantly == 1 && !(_bldg.GetBldgData().IndexName == "bldg_workerhut" && _bldg._upgradeCnt == 0)))
            {
                _bldg._upgradeCnt++;

                UserData.SetBldgCompleteCnt(UserData._BldgCnt + 1);
                if (GameSceneClass._gTownUiRoot._mapBldgDic.ContainsKey(_bldg._bldgNo))
                    GameSceneClass._gTownUiRoot._mapBldgDic[_bldg._bldgNo].UpdateLevelText();
                GameSceneClass._gTownSubUi._bldgComplete.SetActive(true);

                // A town hall level-up refreshes the whole town UI, since other cells compare
                // their hall requirement against it.
                if (_bldg.GetBldgData().IndexName == "bldg_townhall")
                    GameSceneClass._gTownUiRoot.CellReset();

                if (_bldg.GetBldgData().UpgradeCnt != -1 && _bldg._upgradeCnt >= _bldg.GetBldgData().UpgradeCnt)
                {
                    _bldg._upgradeCnt = _bldg.GetBldgData().UpgradeCnt;
                    _goGageLaout.SetActive(false);
                    _goSellLaout.SetActive(false);
                    _goComplete.SetActive(true);
                    UserData.SetBldg(_bldg);
                    _bldg._endTime = -1;
                    MakeCell(_bldg);
                }
                else
                {
                    _rtGageBar.sizeDelta = new Vector2(0f, _rtGageBar.sizeDelta.y);
                    _goSellLaout.SetActive(true);
                    _goGageLaout.SetActive(false);
                    _txtBtn.text = Global.getText("UI_Town_Upgrade");
                    MakeCell(_bldg);
                    // The end time is set to -1 after MakeCell, so CellReset will not restart the
                    // gauge on the next enable.
                    _bldg._endTime = -1;
                    UserData.SetBldg(_bldg);
                }





                Timing.KillCoroutines(string.Format("Gage_BldgCell_{0}", _bldg._bldgNo));
                break;
            }
            else
            {
                // Between checks the coroutine waits 0.2 seconds, so the bar and time text update
                // five times a second.
                yield return Timing.WaitForSeconds(0.2f);
            }
        }
    }




}
