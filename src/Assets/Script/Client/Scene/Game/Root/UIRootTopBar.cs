/*
 * Top bar shared by the lobby and the in-game screen. Awake stores this instance in
 * GameSceneClass._gTopBarUiRoot and parks the pause popup's offsets at Environments._screenHalf.
 * It wires the pause, setting and plus buttons, and picks the visible widgets from whether the
 * current scene is Lobby. initTopBarGameStart later switches it to the in-game layout.
 * setGameStatus toggles Playing and Paused through Global._gameStat, the time scale and the pause
 * popup, while the other handlers open popups, route into the lobby shop or post box, fade the
 * more-options group and report town rewards earned while away.
 */
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


    public class UIRootTopBar : MonoBehaviour
    {
        private StringBuilder _sb;
        public GameObject _hpBarObj;
        public GameObject _bossHpBarObj;
        public GameObject _pausePopupObj;
        public GameObject _settingPopupObj;
        public UIEtcBuffBar _buffBarObj;
        public GameObject _pauseBtnObj;
        public GameObject _settingBtnObj;
        public Button[] _plusBtnList;
        public GameObject _topCenterObj;
        /// <summary>
        /// Pause popup rect: setGameStatus sets both offsets to _screenHalf when resuming and to
        /// zero when pausing, matching the value Awake gives it here.
        /// </summary>
        private RectTransform _pauseTrm;
        public GameObject _noticePopupObj;
        public UITownRewardPopup _townRewardPopupObj;

        public GameObject _goPostAlert;
        public Text _txtPostCnt;

        //more btn
        public CanvasGroup _cg;
        public GameObject _topSubOption;

        public UIPopupMyProfile _profilePopupObj;
        public GameObject _changeNickPopupObj;
        public GameObject _rateUsPopupObj;

        public GameObject _rankPopupObj;

        public UIStamina _uiStamina;

        private void Awake()
        {
            this._sb = new StringBuilder();

            // Static registration that other code can read to reach this bar; a later instance's
            // Awake overwrites it.
            GameSceneClass._gTopBarUiRoot = this;

            if (_pausePopupObj != null)
            {
                this._pauseTrm = _pausePopupObj.transform.GetComponent<RectTransform>();
                this._pauseTrm.offsetMin = Environments._screenHalf;
                this._pauseTrm.offsetMax = this._pauseTrm.offsetMin;
            }

            if (_pauseBtnObj != null)
            {
                // Removing listeners before adding leaves exactly one runtime handler per button,
                // even if Awake runs again on the same object.
                this._pauseBtnObj.GetComponent<Button>().onClick.RemoveAllListeners();
                this._pauseBtnObj.GetComponent<Button>().onClick.AddListener(() => { btnClickPause(); });
            }

            if (_settingBtnObj != null)
            {
                this._settingBtnObj.GetComponent<Button>().onClick.RemoveAllListeners();
                this._settingBtnObj.GetComponent<Button>().onClick.AddListener(() => { btnClickSetting(); });
            }

            //lobby sceen;
            if (MGScene.instance._curScene.Equals(eSceneName.Lobby) == true)
            {
                _hpBarObj.SetActive(false);
                _bossHpBarObj.SetActive(false);
                _buffBarObj.gameObject.SetActive(false);
                _pauseBtnObj.SetActive(false);

                _settingBtnObj.SetActive(true);
                _topCenterObj.SetActive(true);
            }
            else
            {
                _pauseBtnObj.SetActive(true);
                _settingBtnObj.SetActive(false);
            }
            
          
            // Each plus button calls OnClickShop without an index, so it opens the shop without
            // selecting a tab.
            for (int i = 0; i < _plusBtnList.Length; i++)
            {
                _plusBtnList[i].onClick.RemoveAllListeners();
                _plusBtnList[i].onClick.AddListener(() => { OnClickShop(); });
            }

            PlusBtnActiveCheck();
        }

        /// <summary>
        /// Plus buttons show once the best stage index is above 5 or the best wave index is above
        /// 2; e.g. stage 5 with wave 3 shows them, stage 5 with wave 2 hides them.
        /// </summary>
        public void PlusBtnActiveCheck()
        {
            if(UserStageData._bestStageIdx >5 || UserData._myWaveData._myBestWaveIdx > 2)
            {
                for (int i = 0; i < _plusBtnList.Length; i++)
                {
                    _plusBtnList[i].gameObject.SetActive(true);
                }
            }
            else
            {
                for (int i = 0; i < _plusBtnList.Length; i++)
                {
                    _plusBtnList[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Ignored while the town notice layout (used by the town tutorial) is active. If MGScene
        /// reports town mode it leaves the town first, then switches the lobby shop toggle on and
        /// forces the shop frame open when the main frame is hidden. Any idx other than -1 selects
        /// that tab on lobby board 3.
        /// </summary>
        public void OnClickShop(int idx = -1)
        {
            if (GameSceneClass._gTownUiRoot._goNotiLayout.activeSelf)
            {
                return;
            }

            if(MGScene.instance._townCheck)
            {
                GameSceneClass._gTownSubUi.changeTown();
            }
        
            GameSceneClass._gLobbyUiRoot.tglShop.isOn = true;
            if (GameSceneClass._gLobbyUiRoot.bMainFrameHide == true)
            {
                GameSceneClass._gLobbyUiRoot.tglShopFunc(true);
            }


            if (idx != -1)
            {
                GameSceneClass._gLobbyUiRoot._lobbyBoards[3].GetComponent<UIShopBoard>().OnClickTab(idx);
            }
        }


        public void btnClickPause()
        {
            MGSound._instance.playEff("fx_click_02", 1f);

            // One button both pauses and resumes; setGameStatus chooses by the current status.
            this.setGameStatus();
        }

        public void btnClickSetting()
        {
            MGSound._instance.playEff("fx_click_02", 1f);

            _settingPopupObj.SetActive(true);
        }

        public void initTopBarGameStart()
        {
            this._hpBarObj.SetActive(true);

            this._buffBarObj.gameObject.SetActive(true);

            this._pauseBtnObj.SetActive(true);
            this._settingBtnObj.SetActive(false);
            this._topCenterObj.SetActive(false);

            GameSceneClass._gTownSubUi.gameObject.SetActive(false);
        }

        public void setGameStatus()
        {
            // Any status other than Playing is treated as paused and resumes here.
            if (Global._gameStat != eGameStatus.Playing)
            {
                Global._gameStat = eGameStatus.Playing;

                // Resume restores PlaySpeedChanger's last speed rather than a fixed 1, so a chosen
                // play speed returns after the pause.
                PlaySpeedChanger.Set(PlaySpeedChanger.lastSpeed);

                this._pauseTrm.offsetMin = Environments._screenHalf;
                this._pauseTrm.offsetMax = this._pauseTrm.offsetMin;

                this._pausePopupObj.SetActive(false);
            }
            else
            {
                Global._gameStat = eGameStatus.Paused;
                // A time scale of 0 stops scaled-time updates while the popup is open.
                Time.timeScale = 0f;

                this._pausePopupObj.SetActive(true);
                this._pauseTrm.offsetMin = new Vector2(0f, 0f);
                this._pauseTrm.offsetMax = this._pauseTrm.offsetMin;
            }
        }

        public void TownRewardCheck()
        {
            // The check runs one second after the call. The level sum covers worker types 1 to 3
            // (loop index plus one).
            Util.CallFuncAfterTime(1f, delegate
            {
                int _lv = 0;
                for (int i = 0; i < 3; i++)
                {
                    _lv += UserTownData.GetWorkerUpgradeCnt((eWorkerType)(i + 1));
                }

                //이전 유닉스 타임이 0이 아닐때. (값이 넘어왔을때)
                //레벨이 0이 아닐때.(일꾼이 있을때)
                if (UserTownData._outUnixTime != 0 && 
                    Util.GetUnixTime() - UserTownData._outUnixTime >= DBLoader.extraValDts[0].WorkerTime &&  _lv != 0)
                {
                    this._townRewardPopupObj.gameObject.SetActive(true);
                    this._townRewardPopupObj.SetText(Util.GetUnixTime() - UserTownData._outUnixTime);
                }

                // The leave time is cleared whether or not the popup showed, so this absence
                // cannot trigger the popup again.
                UserTownData.SetOutTime(0);
            });
        }

        public void OnClickPost()
        {
            GameSceneClass._gLobbyUiRoot.btnClickPost();
        }

        public void OnClickOption()
        {
            _settingPopupObj.SetActive(true);
        }

        public void OnClickRank()
        {
            _rankPopupObj.SetActive(true);
        }

        /// <summary>
        /// Moved to last sibling so the bar draws above its siblings. Only an alpha of exactly 0 or
        /// 1 is acted on: a click during a running 0.35 s fade matches neither branch and does
        /// nothing.
        /// </summary>
        public void OnClickMore()
        {
            transform.SetAsLastSibling();

            if (_cg.alpha == 0)
            {
                DOTween.To(() => _cg.alpha, x => _cg.alpha = x, 1f, 0.35f);
                _cg.interactable = true;
            }
            else if (_cg.alpha == 1)
            {
                DOTween.To(() => _cg.alpha, x => _cg.alpha = x, 0f, 0.35f);
                _cg.interactable = false;
            }

            Debug.Log("----more");
        }

        /// <summary>
        /// Fades out and blocks input from any current alpha, unlike OnClickMore's toggle.
        /// </summary>
        public void OffMoreBtn()
        {
            transform.SetAsLastSibling();

            DOTween.To(() => _cg.alpha, x => _cg.alpha = x, 0f, 0.35f);
            _cg.interactable = false;
        }

        public void OnClicMyProfileBtn()
        {
            _profilePopupObj.gameObject.SetActive(true);
        }

        public void OnClicGoogleAchievements()
        {
             
        }

        public void OnCliGoogleLeaderboard()
        {
           
        }

        /// <summary>
        /// When GameSceneClass._gUIEnergyPopup is null, a new popup is instantiated from the prefab
        /// under the UI root, with position zero and scale one after parenting with
        /// worldPositionStays false. Otherwise the existing popup is initialised again.
        /// </summary>
        public void OnClickStamina()
        {
            //에너지 상세 팝업.
            if (GameSceneClass._gUIEnergyPopup == null)
            {
                GameObject goObject = UnityEngine.GameObject.Instantiate(Global._prefabDic[ePrefabs.UIEnergyPopup]);
                goObject.transform.SetParent(MGScene.instance._uiRootTransform, false);
                goObject.transform.localPosition = Vector3.zero;
                goObject.transform.localScale = new Vector3(1f, 1f, 1f);

                goObject.GetComponent<UIEnergyPopup>().Init();
            }
            else
            {
                GameSceneClass._gUIEnergyPopup.Init();
            }
        }
    }
