/*
 * Runs one town worker that produces gold, jewels or wood on a timer and animates each payout
 * flying to the currency bar. Init picks the type and icon from the name and starts the idle
 * animation after a random delay. After 0.3 seconds it also sets the first due time and starts
 * GetItem. GetItem reschedules itself every half second: it counts down the worker speed boost,
 * and once _curTime reaches _endTime it pays out and sets the next due time. The boost counter
 * UserData._workerSpeed is global, so Speedx2 and the countdown share it with other code.
 */
using DG.Tweening;
using MovementEffects;
using Spine.Unity;
using System;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using static MovementEffects.Timing;

public class Worker : MonoBehaviour
{
    public int _no;
    public SkeletonAnimation _spineWorker;
    public Transform _iconGetItem;
    public CanvasGroup _cgGetItem;
    public Text _txtGetCnt;
    public string _indexName;
    public eWorkerType _workerType;
    public int _curTime;
    public int _endTime;
    public bool _speedCheck;

    int _startT;
    /// <summary>
    /// Time at which the boost counter may next drop; 0 lets the first drop happen on the next
    /// check.
    /// </summary>
    int _endT;
    /// <summary>
    /// Gold workers earn 5% of the first money reward of the stage at _bestStageIdx.
    /// </summary>
    readonly float _workerGoldVal = 0.05f;

    public void Speedx2()
    {
        // Any nonzero boost counter plays the spine at double speed.
        if (UserData._workerSpeed != 0)
        {
            _spineWorker.timeScale = 2f;
        }
        else
        {
            _spineWorker.timeScale = 1f;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnDisable()
    {
        KillCoroutines();
    }

    void OnDestroy()
    {
        KillCoroutines();
    }

    public void SetActiveWorker(bool active)
    {
        _cgGetItem.gameObject.SetActive(active);
        if (active)
        {
            // Showing is delayed by a random 0.01 to 0.1 seconds, which staggers workers shown
            // together; hiding is immediate.
            Util.CallFuncAfterTime(UnityEngine.Random.Range(0.01f, 0.1f), () =>
            {
                if (_spineWorker.gameObject != null)
                    _spineWorker.gameObject.SetActive(active);
            }, this);
        }
        else
        {
            if (_spineWorker.gameObject != null)
                _spineWorker.gameObject.SetActive(active);
        }
    }

    void GetItem()
    {
        // _curTime is taken when the check is scheduled, half a second before it runs.
        _curTime = Util.GetUnixTime();

        Util.CallFuncAfterTime(0.5f, () =>
        {
            if (_speedCheck)
            {
                // Drops the boost counter at most once per second, although checks run every 0.5
                // seconds.
                if (Util.GetUnixTime() >= _endT || _endT == 0)
                {
                    UserData._workerSpeed--;
                    PlayerPrefEx.setInt("_workerSpeed", UserData._workerSpeed);
                    _endT = Util.GetUnixTime() + 1;
                    // When the counter falls below zero the boost ends: the counter is clamped to
                    // 0, the checks stop and the town UI refreshes.
                    if (UserData._workerSpeed < 0)
                    {
                        UserData._workerSpeed = 0;
                        _endT = 0;
                        _speedCheck = false;
                        GameSceneClass._gTownUiRoot.SetWorkerSpeedX2();
                    }
                    GameSceneClass._gTownSubUi.UpdateWorkerTime();
                }
            }
            Transform _iconCurrencyTransform = null;
            // Payout is due; otherwise the else branch only polls again.
            if (_curTime >= _endTime)
            {
                // A visible worker with a camera gets the animated payout; otherwise the amount is
                // credited at once with no effect.
                if (_spineWorker.gameObject != null && 
                    _spineWorker.gameObject.activeSelf && Camera.main != null)
                {
                    switch (_workerType)
                    {
                        case eWorkerType.GoldWorker:
                            // The base is 5% of the stage money reward truncated to int, then
                            // scaled by the amount bonus: a reward of 1000 gives 50, and with a
                            // 0.2 bonus, 60.
                            double goldW = (int)
                                (DBLoader.GetStageData(UserStageData._bestStageIdx).
                                StageRewardMoney1[0] * _workerGoldVal);
                            goldW *= 1 + UserItemData._itemBaseData._itemWorkerGetAmount;
                            _txtGetCnt.text = string.Format("+{0}", Math.Round(goldW, 0));
                            _iconCurrencyTransform = GameSceneClass._gUiCurrency._goldIcon;
                            break;
                        case eWorkerType.JewelWorker:
                            // Math.Round rounds halves to even: a bonus of 0.4 gives 1, 0.5 gives
                            // 2, 0.6 gives 2 and 1.5 gives 2.
                            double jewelW = Math.Round(1 * (1 + UserItemData._itemBaseData._itemWorkerGetAmount), 0);
                            _txtGetCnt.text = string.Format("+{0}", jewelW);
                            _iconCurrencyTransform = GameSceneClass._gUiCurrency._jewelIcon;
                            break;
                        case eWorkerType.WoodWorker:
                            double woodW = Math.Round(1 * (1 + UserItemData._itemBaseData._itemWorkerGetAmount), 0);
                            _txtGetCnt.text = string.Format("+{0}", woodW);
                            _iconCurrencyTransform = GameSceneClass._gUiCurrency._woodIcon;
                            break;
                    }

                    _txtGetCnt.color = Color.white;
                    _txtGetCnt.gameObject.SetActive(true);
                    _iconGetItem.transform.localPosition = Vector3.zero;
                    // When the worker is mirrored (negative x scale), the icon's x scale is forced
                    // negative; otherwise it is left as is.
                    _iconGetItem.localScale = new Vector2(
                        transform.localScale.x < 0 ? Mathf.Abs(_iconGetItem.localScale.x) * -1 : _iconGetItem.localScale.x,
                        _iconGetItem.localScale.y);
                    _cgGetItem.alpha = 1f;
                    Sequence seq = DOTween.Sequence();
                    // Jumps to y -20 on an 80 unit arc over 0.9 seconds.
                    seq.Append(_iconGetItem.DOLocalJump(new Vector2(_iconGetItem.localPosition.x, -20f), 80f, 1, 0.9f));
                    seq.AppendCallback(() =>
                    {
                        // ToAlpha is not appended, so the text fade runs alongside the next step.
                        DOTween.ToAlpha(() => _txtGetCnt.color, x => _txtGetCnt.color = x, 0f, 0.35f);
                    });
                    if (Camera.main != null)
                        seq.Append(_iconGetItem.DOMove(Camera.main.ScreenToWorldPoint(_iconCurrencyTransform.position), 0.5f + (_no + 1) * 0.1f));
                    seq.AppendCallback(() =>
                    {
                        // Storage check codes 1 or 3 skip the jewel pulse, and 2 or 3 skip the
                        // wood pulse; gold always pulses. Only the pulse is skipped, and the
                        // amount below is still credited.
                        bool IsVerify = true;

                        if(_workerType == eWorkerType.JewelWorker)
                        {
                            if(Util.GetStorageMaxCheck() == 1 || Util.GetStorageMaxCheck() == 3)
                            {
                                IsVerify = false;
                            }
                        }
                        else if(_workerType == eWorkerType.WoodWorker)
                        {
                            if(Util.GetStorageMaxCheck() == 2 || Util.GetStorageMaxCheck() == 3)
                            {
                                IsVerify = false;
                            }
                        }

                        if (IsVerify)
                        {
                           GameSceneClass._gUiCurrency.IconScale(_workerType);
                        }

                        // Currency is credited when the icon arrives, with the amount recomputed
                        // at that moment.
                        switch (_workerType)
                        {
                            case eWorkerType.GoldWorker:
                                double goldW = (int)
                                (DBLoader.GetStageData(UserStageData._bestStageIdx).
                                StageRewardMoney1[0] * _workerGoldVal);
                                goldW *= 1 + UserItemData._itemBaseData._itemWorkerGetAmount;
                                GameSceneClass._gUiCurrency.UpdateGold(goldW, true);
                                break;
                            case eWorkerType.JewelWorker:
                                double jewelW = Math.Round(1 * (1 + UserItemData._itemBaseData._itemWorkerGetAmount), 0);
                                GameSceneClass._gUiCurrency.UpdateJewel((int)jewelW, true);
                                break;
                            case eWorkerType.WoodWorker:
                                double woodW = Math.Round(1 * (1 + UserItemData._itemBaseData._itemWorkerGetAmount), 0);
                                GameSceneClass._gUiCurrency.UpdateWood((int)woodW, true);
                                break;
                        }
                    });
                    // Fades the whole group out over 0.3 seconds, then pins alpha to 0.
                    seq.Append(DOTween.To(() => _cgGetItem.alpha, x => _cgGetItem.alpha = x, 0f, 0.3f));
                    seq.AppendCallback(() =>
                    {
                        _cgGetItem.alpha = 0f;
                    });
                }
                else
                {
                    switch (_workerType)
                    {
                        case eWorkerType.GoldWorker:
                            double goldW = (int)
                                (DBLoader.GetStageData(UserStageData._bestStageIdx).
                                StageRewardMoney1[0] * _workerGoldVal);
                            goldW *= 1 + UserItemData._itemBaseData._itemWorkerGetAmount;
                            GameSceneClass._gUiCurrency.UpdateGold(goldW, true);
                            break;
                        case eWorkerType.JewelWorker:
                            double jewelW = Math.Round(1 * (1 + UserItemData._itemBaseData._itemWorkerGetAmount), 0);
                            GameSceneClass._gUiCurrency.UpdateJewel((int)jewelW, true);
                            break;
                        case eWorkerType.WoodWorker:
                            double woodW = Math.Round(1 * (1 + UserItemData._itemBaseData._itemWorkerGetAmount), 0);
                            GameSceneClass._gUiCurrency.UpdateWood((int)woodW, true);
                            break;
                    }
                }

                if(UserData._workerSpeed != 0)
                {
                    // The next interval is WorkerTime divided by 1 plus the speed bonus, halved
                    // during a boost: WorkerTime 10 and a bonus of 0.25 give 8 seconds, or 4 with
                    // the boost.
                    _endTime = _curTime + (int)(DBLoader.extraValDts[0].WorkerTime * 0.5f / (1 + UserItemData._itemBaseData._itemWorkerGetSpeed));
                }
                else
                {
                    _endTime = _curTime + (int)(DBLoader.extraValDts[0].WorkerTime / (1 + UserItemData._itemBaseData._itemWorkerGetSpeed));
                }
                // Both branches call GetItem again, which keeps the half-second polling loop
                // going.
                GetItem();
            }
            else
            {
                GetItem();
            }
        }, this);
    }

    public void Init(string name)
    {
        _indexName = name;
        // The name keys both the skeleton asset and the worker type, so it must exist in
        // Global._spineBldgDic.
        _spineWorker.skeletonDataAsset = Global._spineBldgDic[name];
        _workerType = GlobalEnum.ReplaceWorkerType(name);

        switch (_workerType)
        {
            case eWorkerType.GoldWorker:
                _iconGetItem.GetComponent<Image>().sprite = Global._sprDic["Item_Coin"];
                
                // The preview text uses the same formula as the payout in GetItem.
                double goldW = (int)
                    (DBLoader.GetStageData(UserStageData._bestStageIdx).
                    StageRewardMoney1[0] * _workerGoldVal);
                goldW *= 1 + UserItemData._itemBaseData._itemWorkerGetAmount;
                _txtGetCnt.text = string.Format("+{0}", Math.Round(goldW, 0));
                break;
            case eWorkerType.JewelWorker:
                _iconGetItem.GetComponent<Image>().sprite = Global._sprDic["Item_Jewel"];
                double jewelW = Math.Round(1 * (1 + UserItemData._itemBaseData._itemWorkerGetAmount), 0);
                _txtGetCnt.text = string.Format("+{0}", jewelW);
                break;
            case eWorkerType.WoodWorker:
                _iconGetItem.GetComponent<Image>().sprite = Global._sprDic["Item_Wood"];
                double woodW = Math.Round(1 * (1 + UserItemData._itemBaseData._itemWorkerGetAmount), 0);
                _txtGetCnt.text = string.Format("+{0}", woodW);
                break;
        }

        // Restarts the skeleton on a looping Idle after a random 0.3 to 1 second delay, so
        // workers' animations are out of step.
        Util.CallFuncAfterTime(UnityEngine.Random.Range(0.3f, 1f), () =>
        {
            _spineWorker.AnimationName = "Idle";
            _spineWorker.loop = true;
            _spineWorker.skeletonDataAsset.Clear();
            _spineWorker.Initialize(true);
        }, this);

        Util.CallFuncAfterTime(0.3f, () =>
        {
            if(UserData._workerSpeed != 0)
            {
                // The first interval ignores _itemWorkerGetSpeed, which only the later ones in
                // GetItem apply; a boost halves it, so WorkerTime 10 gives 5 seconds.
                _endTime = Util.GetUnixTime() + (int)(DBLoader.extraValDts[0].WorkerTime * 0.5f);
            }
            else
            {
                _endTime = Util.GetUnixTime() + DBLoader.extraValDts[0].WorkerTime;
            }
            GetItem();
        }, this);

        // Applies the current boost speed straight away, before either delayed call runs.
        Speedx2();
    }
}
