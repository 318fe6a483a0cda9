/*
 * Battle HUD root. Awake picks the background music by mode and rebuilds one battle button per
 * deck hero, with each click pushing that hero for Team1. It then sends a push for every deck hero
 * and sets each to idle. The auto-skill and auto-battle buttons unlock only once the best wave
 * reaches the thresholds in the extra-value table or _FirstReturn is positive. Otherwise the saved
 * on/off setting is forced off. The class also tracks gem and chest counts for a storage-full
 * popup that DOTween slides in and out, and it shows the victory or defeat text.
 */
using System;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

    /// <summary>
    /// Links one instantiated battle button to the hero kind it pushes and to its UIHeroBtnBattle
    /// component.
    /// </summary>
    public class UIHeroSlotButton {
        public GameObject _btnObj;
        public ePrefabs _myKind;
        public UIHeroBtnBattle _myButtonBattle;
    }

    public class UIRootGame : MonoBehaviour {
        private StringBuilder _sb;

        public GameObject _heroSlotObj;
        public GameObject _resultObj;
        public GameObject _waveBarObj;
        public UIHeroSlotButton[] _myHeroButtons;
        public GameObject _autoSkillLockObj, _autoBattleLockObj, _speedLockObj, _autoSkillBtnObj, _autoBattleBtnObj;
        public Button _autoSkillBtn, _autoBattleBtn, _speedBtn;

        public Text _winText;

        public bool _bWinLose;

        private RectTransform _pauseTrm = null;

        private Button[] heroButtons;

        private float tempVal = 0;

        private int _count = 0;

        public Text _txtBoxCnt;
        public Text _txtGemCnt;
        public Text _txtMaxPopup;
        public Text _txtAutoSkill;
        public Text _txtAutoWave;
        public int _gemCnt;
        public int _stoneCnt;

        public bool _maxGem;
        public bool _maxBox;

        public Transform _maxPopup;

        public Text _txtLockAutoWave;
        public Text _txtLockAutoSkill;

        public UIAutoSkill _uiAutoSkill;
        public UIEtcAutoSkillButton _uiEtcAutoSkill;

        public GameObject _getItemBg;

        void Awake()
        {
            _sb = new StringBuilder();

            // No selected stage outside champ mode plays the infinity track, champ mode plays the
            // champ track, and any other case plays the battle track.
            if ( UserStageData._selectStage == null && (Global._bDuringChampMode == false) )
            {
                MGSound.instance.playBgm("BGM_Infinity");
            }
            else if ( Global._bDuringChampMode == true )
            {
                MGSound.instance.playBgm("BGM_Champ");
            }
            else
            {
                MGSound.instance.playBgm("BGM_Battle");
            }
            GameSceneClass._gGameUiRoot = this;

            _winText.color = new Color(1, 1, 1, 0);

            int i;
            Transform tr;

            // Destroy is deferred, so childCount does not shrink during the loop and every
            // existing child is removed.
            for (i = 0; i < _heroSlotObj.transform.childCount; i++)
            {
                tr = _heroSlotObj.transform.GetChild(i);
                Destroy(tr.gameObject);
            }

            int iCount = UserData._myHeroDeckList.Count;

            if(iCount > 0)
            {
                // heroButtons follows deck order, so index j is the j-th deck hero. A hero missing
                // from _myHeroData leaves its slot unset.
                heroButtons = new Button[iCount];

                for(int j = 0; j < UserData._myHeroDeckList.Count; j++)
                {
                    HeroData hero;
                    if (UserData._myHeroData.TryGetValue(UserData._myHeroDeckList[j], out hero) == true)
                    {
                        GameObject heroObj = Instantiate(Global._prefabDic[ePrefabs.HeroBtnBattle]);
                        heroObj.name = hero._myKind.ToString();
                        heroObj.transform.SetParent(_heroSlotObj.transform, false);

                        heroObj.transform.Find("Frame/Hero").GetComponent<Image>().sprite = UserData._myHeroUiData[hero._myKind]._faceSpr[(int)eHeroFaceGrade.Hero];
                        heroButtons[j] = heroObj.transform.GetComponent<Button>();
                    }
                }

                foreach (var button in heroButtons)
                {
                    // btnObj is declared inside the loop body, so each listener captures its own
                    // button object.
                    GameObject btnObj = button.gameObject;

                    ((Button)button.GetComponent<Button>()).onClick.RemoveAllListeners();
                    ((Button)button.GetComponent<Button>()).onClick.AddListener(() => btnClick(btnObj));
                }

                // _myHeroButtons uses the same indices as the deck list and heroButtons, which
                // lets the second loop pair them by j.
                _myHeroButtons = new UIHeroSlotButton[heroButtons.Length];

                for(int j = 0; j < UserData._myHeroDeckList.Count; j++)
                {
                    HeroData data = null;
                    if (UserData._myHeroData.TryGetValue(UserData._myHeroDeckList[j], out data))
                    {
                        _myHeroButtons[j] = new UIHeroSlotButton();
                        _myHeroButtons[j]._btnObj = heroButtons[j].gameObject;
                        _myHeroButtons[j]._myKind = data._myKind;
                        _myHeroButtons[j]._myButtonBattle = _myHeroButtons[j]._btnObj.GetComponent<UIHeroBtnBattle>();
                        // The button component also gets its hero kind.
                        _myHeroButtons[j]._myButtonBattle._myKind = data._myKind;
                    }
                }                
            }

            // For every deck hero, the hero manager must already hold a Team1 hero, because
            // getHero's result is used directly.
            int iCount2 = UserData._myHeroDeckList.Count;
            for (int j = 0; j < iCount2; j++)
            {
                // 네트워크 보내기
                GameSceneClass._gMGGame._gHeroManager.sendPushed(UserData._myHeroDeckList[j]);
                GameSceneClass._gMGGame._gHeroManager.getHero(UserData._myHeroDeckList[j], eTeam.Team1).setStatus(eCharacterStatus.Idle);
            }
            _waveBarObj.SetActive(true);
            // CheckWave entry 6 is the wave that unlocks auto battle (shown on the auto-wave
            // lock). Entry 7 is the wave that unlocks auto skill.
            _txtLockAutoWave.text = string.Format("WAVE{0}", DBLoader.extraValDts[0].CheckWave[6]);
            _txtLockAutoSkill.text = string.Format("WAVE{0}", DBLoader.extraValDts[0].CheckWave[7]);
            _autoSkillBtnObj.SetActive(true);
            _autoBattleBtnObj.SetActive(true);
            _autoSkillLockObj.gameObject.SetActive(true);
            _autoSkillBtn.gameObject.SetActive(false);
            // Example: with a threshold of 10 and a best wave of 9, and no first return, the lock
            // stays on. The saved auto-skill flag is then reset to 0 so a previously saved "on"
            // cannot apply while locked.
            if (UserData._myWaveData._myBestWaveIdx >= DBLoader.extraValDts[0].CheckWave[7] || UserData._FirstReturn > 0)
            {
                _autoSkillLockObj.gameObject.SetActive(false);
                _autoSkillBtn.gameObject.SetActive(true);
            }
            else
            {
                UserData._autoSkillOnOff = 0;
                PlayerPrefEx.setInt("_autoSkillOnOff", UserData._autoSkillOnOff);
            }
            _autoBattleLockObj.gameObject.SetActive(true);
            _autoBattleBtn.gameObject.SetActive(false);
            // This is the same unlock rule as auto skill, using entry 6 and the auto-battle
            // setting.
            if (UserData._myWaveData._myBestWaveIdx >= DBLoader.extraValDts[0].CheckWave[6] || UserData._FirstReturn > 0)
            {
                _autoBattleLockObj.gameObject.SetActive(false);
                _autoBattleBtn.gameObject.SetActive(true);
            }
            else
            {
                UserData._autoBattleOnOff = 0;
                PlayerPrefEx.setInt("_autoBattleOnOff", UserData._autoBattleOnOff);
            }
            // In champ mode, the auto-battle button object is hidden whether or not it is
            // unlocked.
            _autoBattleBtnObj.SetActive(!Global._bDuringChampMode);
            _speedLockObj.gameObject.SetActive(false);
            _speedBtn.gameObject.SetActive(true);

            Global._nowGameMode = eNowGameMode.BattleGround;
            Global._gameStat = eGameStatus.Playing;

            _getItemBg.SetActive( !Global._bDuringChampMode );
        }

        public void UpdateText()
        {
            // The chest count comes from the collected-item list, and the gem count comes from
            // _gemCnt.
            _txtBoxCnt.text = string.Format("{0} x{1}", Global.getText("UI_CHEST"), UserItemData._waveGetItem.Count);
            _txtGemCnt.text = string.Format("{0} x{1}", Global.getText("UI_Item_15"), _gemCnt);
        }

        /// <summary>
        /// Resets the storage state: it clears collected chests, moves the popup back to its
        /// origin, zeroes the counters and both "max" flags, then refreshes the text.
        /// </summary>
        public void ResetStorageMaxPopup()
        {
            UserItemData._waveGetItem.Clear();

            _maxPopup.localPosition = new Vector2(0, 0);

            _gemCnt = 0;
            _stoneCnt = 0;

            _maxGem = false;
            _maxBox = false;
            UpdateText();
        }

        public void OnStorageMaxPopup()
        {
            // The popup slides to y 190 over 0.6 seconds. Format argument 0 gets the gem name only
            // when _maxGem is set, and argument 1 gets the chest name only when _maxBox is set;
            // otherwise each is empty.
            _maxPopup.DOLocalMoveY(190, 0.6f);
            _txtMaxPopup.text = string.Format(Global.getText("UI_Battle_Notice"), (_maxGem) ? Global.getText("UI_Item_15") : string.Empty, (_maxBox) ? Global.getText("UI_CHEST") : string.Empty);
        }

        public void OffStorageMaxPopup()
        {
            _maxPopup.DOLocalMoveY(0, 0.6f);
        }

        private void btnClick(GameObject inGo)
        {
            // Awake assigns _myHeroButtons only for a non-empty deck, so this check covers a click
            // when no slots were built.
            if(_myHeroButtons != null)
            {
                foreach(var val in _myHeroButtons)
                {
                    // Buttons are matched by object identity. The first match pushes its hero, and
                    // the search stops there.
                    if(inGo == val._btnObj)
                    {
                        GameSceneClass._gMGGame._gHeroManager.pushedHero(val._myKind, eTeam.Team1);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Passing false hides the text by setting alpha to 0 and leaves _bWinLose unchanged.
        /// Passing true shows it, and Team2 losing means the player won.
        /// </summary>
        public void setWinUi(eTeam inLoseTeam, bool bVal)
        {
            if (false == bVal)
            {
                _winText.color = new Color(1, 1, 1, 0);
                return;
            }

            _winText.color = new Color(1, 1, 1, 1);

            if(inLoseTeam == eTeam.Team2)
            {
                _bWinLose = true;
                _winText.text = "VICTORY";
            }
            else
            {
                _bWinLose = false;
                _winText.text = "YOU LOSE";
            }
        }
    }
