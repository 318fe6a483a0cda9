/*
 * Box-opening popup that rolls a box's rewards, writes them into the player's item, gem and
 * resource data, and plays the reveal animation. Init(boxNo) sets the box sprites, calls
 * SetItemList to roll everything, then runs DOTween sequences that start the particles and scale
 * each reward slot in turn. SetItemList clears _getItemList and either grants the tutorial's fixed
 * gems or runs ItemCheck, CashItemCheck, GemCheck, CashemCheck and ResCheck in that order, which
 * is also the display order. _close stays false until the slot animation ends, and OnClickPanel
 * ignores taps until then.
 */
using DG.Tweening;
using GameDataEditor;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class UIGetItemPopup : UIPopup
{

    /// <summary>
    /// Gate for OnClickPanel; only the last callback of the slot animation sets it to true.
    /// </summary>
    public bool _close = false;
    public GameObject[] _slotList;
    public Transform[] _slotTsList;
    public GameObject _clickText;
    public int _boxNo;
    public Image _boxOpen;
    public Sprite[] _boxOpenList;
    public Image _boxClose;
    public Image[] _bgList;

    public Text _txtTitle;

    public List<Item> _getItemList = new List<Item>();
    public List<UIItemGetCell> _getItemCell = new List<UIItemGetCell>();

    public ParticlePlay[] _particleList;
    public override void Awake()
    {
        base.Awake();

        GameSceneClass._gUIGetItemPopup = this;
        // Kept alive across scene loads; the instance is also registered in a static field so
        // other screens can open it.
        DontDestroyOnLoad(gameObject);

        _slotTsList = new Transform[_slotList.Length];
        for (int i = 0; i < _slotList.Length; i++)
        {
            _slotTsList[i] = _slotList[i].transform;
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Moves the popup last among its siblings so it draws above them.
        transform.SetAsLastSibling();
    }

    public void TutorialItemCheck()
    {
        // Fixed tutorial reward of seven items, all rating 1 and already identified.
        int[] idxs = new int[7] { 50001, 50001, 51001, 51001, 51001, 51001, 51001 };

        for (int i = 0; i < idxs.Length; i++)
        {
            Item tmpItem = new Item();
            tmpItem._iNo = idxs[i];
            tmpItem._rating = 1;
            // The slot number is computed against the list before this item is added.
            tmpItem._slotIdx = Util.GetItemSlotNo(UserItemData._myGemList);
            tmpItem._newIcon = true;
            tmpItem._unknown = false;
            UserItemData._myGemList.Add(tmpItem);
            _getItemList.Add(tmpItem);
        }
    }

    public void ResCheck()
    {
        int[] idxs = new int[] { 0, 5, 6}; //골드, 나무, 스태미나

        GDEItemBoxData boxData = DBLoader.GetItemBoxData(_boxNo);

        // Entry i of StartBoxReward is the amount for idxs[i], so at most three entries are read,
        // and zero amounts are skipped; [100, 0, 5] adds two reward items with amounts 100 and 5
        // and skips position 1.
        for (int i = 0; i < boxData.StartBoxReward.Count; i++)
        {
            if (boxData.StartBoxReward[i] == 0)
                continue;

            Item tmpItem = new Item();
            tmpItem._iNo = idxs[i];
            tmpItem._rating = 1;
            // _upgradeCnt carries the amount for these resource entries.
            tmpItem._upgradeCnt = boxData.StartBoxReward[i];
            _getItemList.Add(tmpItem);

            // Amounts are applied right away, not when the popup closes.
            switch (i)
            {
                case 0:
                    GameSceneClass._gUiCurrency.UpdateGold(tmpItem._upgradeCnt, true);
                    break;
                case 1:
                    GameSceneClass._gUiCurrency.UpdateWood(tmpItem._upgradeCnt, true, true);
                    break;
                case 2:
                    UserStageData._staminaCnt += tmpItem._upgradeCnt;
                    UserStageData.SaveData();
                    break;
            }
        }
    }

    public void CashemCheck()
    {
        // Boxes 24 and 25 add one guaranteed gem of tier 7 or tier 10, drawn uniformly from that
        // tier's list.
        if (_boxNo == 24 || _boxNo == 25)
        {
            int tmpTier = _boxNo == 24 ? 7 : 10;
            List<GDEItemData> tmpGetItem = DBLoader.GetGemTierList(tmpTier);
            int tmpRandIdx = Random.Range(0, tmpGetItem.Count);
            GDEItemData tmpItemData = tmpGetItem[tmpRandIdx];

            Item tmpItem = new Item();
            tmpItem._iNo = tmpItemData.Index;
            tmpItem._rating = 1;
            tmpItem._slotIdx = Util.GetItemSlotNo(UserItemData._myGemList);
            tmpItem._newIcon = true;
            tmpItem._unknown = false;
            UserItemData._myGemList.Add(tmpItem);
            _getItemList.Add(tmpItem);

            UserItemData._newGem = 1;
        }
    }

    public void GemCheck()
    {
        GDEItemBoxData boxData = DBLoader.GetItemBoxData(_boxNo);

        // For boxes 24 and 25 one gem is held back because CashemCheck adds the guaranteed one, so
        // the total stays GemCnt: box 24 with GemCnt 3 rolls 2 here plus 1 there.
        int tmpGemCnt = _boxNo == 24 ? boxData.GemCnt - 1 : boxData.GemCnt;
        tmpGemCnt = _boxNo == 25 ? boxData.GemCnt - 1 : tmpGemCnt;

        for (int i = 0; i < tmpGemCnt; i++)
        {
            //Gem
            int tmpTierRange = Util.GetRandomRange(boxData.GemRange);
            // GetRandomRange picks an index, GemRateRange turns it into a tier, and the gem is
            // then drawn uniformly within that tier.
            int tmpTier = boxData.GemRateRange[tmpTierRange];
            List<GDEItemData> tmpGetItem = DBLoader.GetGemTierList(tmpTier);
            int tmpRandIdx = Random.Range(0, tmpGetItem.Count);
            GDEItemData tmpItemData = tmpGetItem[tmpRandIdx];

            Item tmpItem = new Item();
            tmpItem._iNo = tmpItemData.Index;
            tmpItem._rating = 1;
            tmpItem._slotIdx = Util.GetItemSlotNo(UserItemData._myGemList);
            tmpItem._newIcon = true;
            tmpItem._unknown = false;
            UserItemData._myGemList.Add(tmpItem);
            _getItemList.Add(tmpItem);


            UserItemData._newGem = 1;
        }
    }

    public void CashItemCheck()
    {
        // Boxes 21 and 22 add one guaranteed rank 3 item from tier 3 or tier 4; ItemCheck rolls
        // one fewer item for them.
        if (_boxNo == 21 || _boxNo == 22)
        {
            int tmpTier = _boxNo == 21 ? 3 : 4;
            List<GDEItemData> tmpGetItem = DBLoader.GetItemTierList(tmpTier);

            int rank = 3;
            int tmpInfiniteI = 0;
            GDEItemData tmpItemData = null;
            // Redraws until the pick has equipment data, allows the rank and has an ability; after
            // 201 rejected draws the 202nd is kept without checking, which bounds the loop.
            while (true)
            {
                int tmpRandIdx = Random.Range(0, tmpGetItem.Count);
                tmpItemData = tmpGetItem[tmpRandIdx];

                if (tmpInfiniteI > 200)
                    break;

                GDEEquipmentData data = DBLoader.GetEquipmentData(tmpItemData.Index);
                if (data != null && data.RankRange.Contains(rank) && data.AbilitiesIndex != -1)
                    break;
                tmpInfiniteI++;
            }

            Item tmpItem = new Item();
            tmpItem._iNo = tmpItemData.Index;
            tmpItem._newIcon = true;
            tmpItem._rating = rank;
            // With rank fixed at 3 this item is always unknown.
            tmpItem._unknown = rank == 1 ? false : true;
            tmpItem._slotIdx = Util.GetItemSlotNo(UserItemData._myItemList);
            UserItemData._myItemList.Add(tmpItem);
            _getItemList.Add(tmpItem);

            UserItemData._newItem = 1;
            UserItemData.SaveData();
        }
    }

    public void ItemCheck()
    {
        GDEItemBoxData boxData = DBLoader.GetItemBoxData(_boxNo);

        //Item
        int tmpItemCnt = _boxNo == 21 ? boxData.ItemCnt - 1 : boxData.ItemCnt;
        // Same one-fewer rule as GemCheck, for boxes 21 and 22.
        tmpItemCnt = _boxNo == 22 ? boxData.ItemCnt - 1 : tmpItemCnt;

        for (int i = 0; i < tmpItemCnt; i++)
        {
            int tmpTierRange = Util.GetRandomRange(boxData.TierRange);
            // Tier and rank are rolled independently, each as an index into the box's lists.
            int tmpRankRange = Util.GetRandomRange(boxData.RankRange);

            int tmpTier = boxData.GetTierList[tmpTierRange];
            List<GDEItemData> tmpGetItem = DBLoader.GetItemTierList(tmpTier);

            int rank = boxData.ItemRank[tmpRankRange];

            int tmpInfiniteI = 0;
            GDEItemData tmpItemData = null;
            while (true)
            {
                int tmpRandIdx = Random.Range(0, tmpGetItem.Count);
                tmpItemData = tmpGetItem[tmpRandIdx];

                if (tmpInfiniteI > 200)
                {
                    print("itemRank : " + rank);
                    print("getItem Index : " + tmpItemData.Index);
                    break;
                }

                GDEEquipmentData data = DBLoader.GetEquipmentData(tmpItemData.Index);
                if (data != null && data.RankRange.Contains(rank) && data.AbilitiesIndex != -1)
                    break;
                tmpInfiniteI++;
            }

            Item tmpItem = new Item();
            tmpItem._iNo = tmpItemData.Index;
            tmpItem._newIcon = true;
            tmpItem._rating = rank;
            tmpItem._unknown = rank == 1 ? false : true;
            tmpItem._slotIdx = Util.GetItemSlotNo(UserItemData._myItemList);
            UserItemData._myItemList.Add(tmpItem);
            _getItemList.Add(tmpItem);

            // Only rank 1 items, which are not unknown, go to SetOption on the item info popup
            // right away.
            if (rank == 1)
                GameSceneClass._gUIItemInfoPopup.SetOption(tmpItem, false);
            
            UserItemData._newItem = 1; //뉴 껍데기 아이템생성
        }

        // Saved once, after all items are added.
        UserItemData.SaveData();
    }

    public void SetItemList()
    {
        _getItemList.Clear();

        //튜토리얼 1스테이지 보상은 고정
        if (UserItemData._tutorialStep == 1)
        {
            // The step advances at once so the fixed reward is granted only for this step.
            TutorialItemCheck();
            UserItemData._tutorialStep++;
            UserItemData.SaveData();
        }
        else
        {
            ItemCheck();
            CashItemCheck();
            GemCheck();
            CashemCheck();
            ResCheck();
            UserItemData.SaveData();

            if (GameSceneClass._gUIItemBoard != null)
                GameSceneClass._gUIItemBoard.NewIconActive();
        }

        // Cells and backgrounds are indexed by reward position, so the reward count must not
        // exceed _getItemCell, _bgList or _slotTsList.
        for (int i = 0; i < _getItemList.Count; i++)
        {
            _getItemCell[i].SetItem(_getItemList[i]);

            if(_getItemList[i].GetEquipmentType() != eEquipment.Gem)
            {
                _bgList[i].gameObject.SetActive(true);
                // Rating 1 hides the background, but its color is still set, with resources using
                // the alternate color mode.
                if(_getItemList[i]._rating == 1)
                {
                    _bgList[i].gameObject.SetActive(false);
                    if(_getItemList[i].GetEquipmentType() != eEquipment.Res)
                    {
                        _bgList[i].color = Util.GetRatingTextColor((eRating)_getItemList[i]._rating, false, DBLoader.GetEquipmentData(_getItemList[i]._iNo).Tier);
                    }
                    else
                    {
                        _bgList[i].color = Util.GetRatingTextColor((eRating)_getItemList[i]._rating, true);
                    }
                }
                else
                {
                    _bgList[i].color = Util.GetRatingTextColor((eRating)_getItemList[i]._rating, false, DBLoader.GetEquipmentData(_getItemList[i]._iNo).Tier);
                }
            }
            else
            {
                // Gems take the rating color in the same mode as resources.
                _bgList[i].color = Util.GetRatingTextColor((eRating)_getItemList[i]._rating, true);
            }
        }
    }

    public void Init(int boxNo)
    {
        // Particles are stopped and hidden so a reopened popup replays them from the start.
        for (int i = 0; i < _particleList.Length; i++)
        {
            _particleList[i].gameObject.SetActive(false);
            _particleList[i].GetComponent<ParticleSystem>().Stop();
        }
        gameObject.SetActive(true);
        MGSound._instance.playEff("00_gt_sfx_item_box_open");
        _boxNo = boxNo;

        _txtTitle.text = string.Format(Global.getText("UI_Item_23"), TextLoader.GetLocalizedText(eLocalTextType.ITEM, _boxNo));

        // Numbers above 20 use the item sprite; lower ones index _boxOpenList counting from box
        // 11, so box 11 uses entry 0 and box 20 uses entry 9.
        if (boxNo > 20)
        {
            _boxOpen.sprite = MGRes.instance.GetItemSprite(_boxNo);
        }
        else
        {
            _boxOpen.sprite = _boxOpenList[_boxNo - 11];
        }

        _boxClose.sprite = MGRes.instance.GetItemSprite(_boxNo);

        // Rewards are rolled and saved before the animation starts.
        SetItemList();

        _close = false;

        // Particle 0 starts at 1 second and the rest at 2 seconds.
        Sequence sequence = DOTween.Sequence();
        sequence.InsertCallback(1, () =>
        {
            _particleList[0].gameObject.SetActive(true);
            _particleList[0].playPtcl();
        });
        sequence.InsertCallback(2, () =>
        {
            for (int i = 1; i < _particleList.Length; i++)
            {
                _particleList[i].gameObject.SetActive(true);
                _particleList[i].playPtcl();
            }
        });



        // Every slot starts at scale zero so only revealed rewards appear.
        for (int i = 0; i < _slotList.Length; i++)
        {
            if (_slotTsList[i] != null)
                _slotTsList[i].localScale = Vector3.zero;
        }

        Sequence sequence1 = DOTween.Sequence();

        for (int i = 0; i < _getItemList.Count; i++)
        {
            int index = i;
            // One open sound per reward, staggered by 0.35 seconds per index.
            sequence1.Insert(index * 0.35f, _clickText.transform.DOScale(Vector3.one, 0.4f).SetDelay(2.8f).OnComplete(()=>
            {
                MGSound._instance.playEff("00_gt_sfx_item_box_open_2");
            }));
        }

        Sequence sequence2 = DOTween.Sequence();

        for (int i = 0; i < _getItemList.Count; i++)
        {
            int index = i;
            // Each reward slot scales up in turn, inserted 0.35 seconds after the previous one.
            sequence2.Insert(index * 0.35f, _slotTsList[index].DOScale(Vector3.one, 0.4f).OnComplete(() =>
            {
            }).SetDelay(3));
        }
        // Appended after all slot tweens, so the panel becomes closable only once every reward is
        // shown.
        sequence2.AppendCallback(() =>
        {
            _close = true;
            _clickText.SetActive(true);
        });
    }

    public void OnClickPanel()
    {
        // Taps during the animation are ignored.
        if (_close)
        {
            GameSceneClass._gLobbyUiRoot.NewTowerCheck();
            _clickText.SetActive(false);
            OnClose();
        }
    }
}
