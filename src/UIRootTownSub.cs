/*
 * Controls the persistent town shortcut panel: worker counters and looping worker sounds, building
 * and worker-speed indicators, the town lock, and the town, rank and mail buttons. Awake registers
 * the panel as GameSceneClass._gTownSubUi, refreshes the indicators and schedules two delayed
 * steps. Sound volume is matched to whether the town UI root is active after 0.1 seconds, and
 * button listeners are wired after 0.8 seconds. changeTown closes lobby popups and hides the
 * shortcut buttons when the scene manager reports a successful switch.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRootTownSub : MonoBehaviour
{
    public Text _txtGold;
    public Text _txtWood;
    public Text _txtJewel;
    public Text _txtTime;
    public GameObject _goBldgIcon;
    public GameObject _goWorkerSpeed;
    public GameObject _townBtnObj;
    public GameObject _townLock;
    public GameObject _townText;
    public GameObject _bldgComplete;
    public GameObject _rankBtnObj;
    public GameObject _mailBtnObj;

    // 일꾼 사운드 (골드, 나무, 보석)
    private EffectSource[] _soundCheck;

    public Text _txtTownLock;

    void Awake()
    {
        // Slots 0, 1 and 2 hold the gold, wood and jewel worker sounds; each slot stays null until
        // UpdateWorkerUI starts its sound.
        _soundCheck = new EffectSource[3];
        DontDestroyOnLoad(this.gameObject);
        GameSceneClass._gTownSubUi = this;

        UpdateBldgIcon();
        UpdateWorkerTime();
        UpdateWorkerUI();
        Init();

        Util.CallFuncAfterTime(0.1f, () =>
        {
            SoundVolum(GameSceneClass._gTownUiRoot.gameObject.activeSelf);
        }, null);

        // The lock text formats UI_Stage_09 with the sixth CheckWave entry of the first
        // extra-value row.
        _txtTownLock.text = string.Format(Global.getText("UI_Stage_09"), DBLoader.extraValDts[0].CheckWave[5]);
    }

    void Init()
    {
        TownBtnCheck();

        Util.CallFuncAfterTime(0.8f, () =>
        {
            // Existing lobby button listeners are removed first, so that button then runs only
            // changeTown.
            GameSceneClass._gTownUiRoot._btnLobby.onClick.RemoveAllListeners();
            GameSceneClass._gTownUiRoot._btnLobby.onClick.AddListener(changeTown);
            _townBtnObj.GetComponent<Button>().onClick.AddListener(changeTown);
            _rankBtnObj.GetComponent<Button>().onClick.AddListener(showRank);
            _mailBtnObj.GetComponent<Button>().onClick.AddListener(showMail);
        }, null);
    }

    void OnEnable()
    {
        // GameSceneClass._gTownSubUi was set to this object in Awake, which runs before OnEnable
        // on the same object.
        if (UserData._BldgCnt > 0)
            GameSceneClass._gTownSubUi._bldgComplete.SetActive(true);
        else
            GameSceneClass._gTownSubUi._bldgComplete.SetActive(false);
    }

    public void TownBtnCheck()
    {
        // This method only hides the lock; a value below 1 leaves it as it is.
        if (UserData._TownOpen >= 1)
            _townLock.SetActive(false);
    }

    public void changeTown()
    {
        // A visible lock blocks the switch entirely.
        if (_townLock.activeSelf)
            return;

        GameSceneClass._gLobbyUiRoot.heroDetailPopupObj.SetActive(false);
        GameSceneClass._gLobbyUiRoot.towerDetailPopupObj.SetActive(false);
        GameSceneClass._gLobbyUiRoot.subPopupObj.SetActive(false);

        MGSound._instance.playEff("fx_click_02", 1f, false);
        GameSceneClass._gTopBarUiRoot.OffMoreBtn();

        // The shortcut buttons hide only when changeTownGO returns true.
        if (MGScene.instance.changeTownGO())
            HideFuncButtons(false);
    }

    public void showRank()
    {
        if (GameSceneClass._gUIRankPopup != null)
            GameSceneClass._gUIRankPopup.Init();
    }

    public void showMail()
    {
        GameSceneClass._gLobbyUiRoot.btnClickPost();
    }

    public void HideFuncButtons(bool _bOnOff)
    {
        _townBtnObj.SetActive(_bOnOff);
        _rankBtnObj.SetActive(_bOnOff);
        _mailBtnObj.SetActive(_bOnOff);
    }

    public void UpdateBldgIcon()
    {
        if (UserData._buildInstantly == 1)
            _goBldgIcon.SetActive(true);
        else
            _goBldgIcon.SetActive(false);
    }

    public void UpdateWorkerTime()
    {
        // Zero hides the indicator; any other value shows it, with the time text from
        // Util.GetReplaceTime2.
        if (UserData._workerSpeed != 0)
        {
            _goWorkerSpeed.SetActive(true);
            _txtTime.text = Util.GetReplaceTime2(UserData._workerSpeed);
        }
        else
        {
            _goWorkerSpeed.SetActive(false);
        }
    }

    public void SoundVolum(bool volum)
    {
        // Null slots, for workers whose sound has not started, are skipped; the others go to full
        // or zero volume.
        for (int i = 0; i < _soundCheck.Length; i++)
        {
            if (_soundCheck[i] != null)
            {
                if (volum)
                    _soundCheck[i].mySource.volume = 1f;
                else
                    _soundCheck[i].mySource.volume = 0f;
            }
        }
    }

    public void UpdateWorkerUI()
    {
        // A sound starts only once per slot, when that worker has at least one upgrade and the
        // slot is still empty; SoundVolum later sets its volume.
        if (UserTownData.GetWorkerUpgradeCnt(eWorkerType.GoldWorker) >= 1 && _soundCheck[0] == null)
            _soundCheck[0] = MGSound._instance.playEff("worker_gold", 0f, true);

        if (UserTownData.GetWorkerUpgradeCnt(eWorkerType.WoodWorker) >= 1 && _soundCheck[1] == null)
            _soundCheck[1] = MGSound._instance.playEff("worker_wood", 0f, true);

        if (UserTownData.GetWorkerUpgradeCnt(eWorkerType.JewelWorker) >= 1 && _soundCheck[2] == null)
            _soundCheck[2] = MGSound._instance.playEff("worker_jewel", 0f, true);

        // Each label reads current/max, using the UpgradeCnt of bldg_workerhut as the max for all
        // three; for example, 3 upgrades and an UpgradeCnt of 10 show 3/10.
        _txtGold.text = string.Format("{0}/{1}", UserTownData.GetWorkerUpgradeCnt(eWorkerType.GoldWorker), DBLoader.GetBldgData("bldg_workerhut").UpgradeCnt);
        _txtWood.text = string.Format("{0}/{1}", UserTownData.GetWorkerUpgradeCnt(eWorkerType.WoodWorker), DBLoader.GetBldgData("bldg_workerhut").UpgradeCnt);
        _txtJewel.text = string.Format("{0}/{1}", UserTownData.GetWorkerUpgradeCnt(eWorkerType.JewelWorker), DBLoader.GetBldgData("bldg_workerhut").UpgradeCnt);
    }

    public void OnClickSalePackage()
    {
        // Opens the package popup cell for the shop entry set_1.
        GameSceneClass._gUIShopPackagePopup.DrawCell(DBLoader.GetShopData("set_1"));
    }
}
