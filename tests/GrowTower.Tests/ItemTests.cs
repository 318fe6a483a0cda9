// Items and the item cheats: chests and keys, equipment and gems, enhance, identify, discard, storage, keys.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GrowTower.Tests
{
    /// <summary>
    /// Each test builds its own GameSession and asserts straight on the static UserData and
    /// UserItemData, so every value read there comes from the fresh boot and the commands that test
    /// typed.
    /// </summary>
    public class ItemTests
    {
        /// <summary>
        /// The path prefix of the bag's cells; tests append "/SlotN" to tap, drag or show one cell.
        /// </summary>
        const string Bag = "ItemBoard/_invenContent/Bag/_cell(Clone)";

        /// <summary>
        /// This is a whole command, not a path, so it is passed to Type as it stands, after each
        /// boot and before any item-board command.
        /// </summary>
        const string Tab = "tap MainFrame/Tabs/TabItem";

        // A TEST build (the data's BuildType overridden in the save) past the item tutorial, started again on what the hook
        // saved, with the item tab open.
        static GameSession Test(Action save = null)
        {
            GameSession game = new GameSession();
            // The first boot writes a save. The BuildType and tutorial step are written on top of
            // it, and only the Restart below loads them into the game.
            game.Type("wait 8");
            PlayerPrefs.SetString("GDE:VERSION:BuildType", "TEST");
            UserItemData._tutorialStep = 2;
            UserItemData.SaveData();
            // The hook runs after the tutorial step is saved and before Restart, so whatever it
            // adds (items through Own, for example) is in the save that the second boot reads.
            save?.Invoke();
            game.Restart();
            game.Type("wait 8", Tab);
            return game;
        }

        static void Own(List<Item> list, int no, int rating = 1)
        {
            // An item rated above 1 starts unidentified. Its slot index comes from
            // Util.GetItemSlotNo over the same list, and SaveData runs after each add so that a
            // Restart keeps the item.
            list.Add(new Item { _iNo = no, _rating = rating, _unknown = rating > 1, _slotIdx = Util.GetItemSlotNo(list) });
            UserItemData.SaveData();
        }

        static void Cheat(GameSession game, string method, int count)
        {
            // The count goes into CntInput before the cheat is sent. The cheat sets the amount
            // rather than adding to it: a key cheat of 0 leads to "Not enough keys.", and a gold
            // cheat of 1000 leaves 900 after a 100-gold identify.
            game.Type("type CntInput " + count, "send Canvas/UIRootLobby " + method);
        }

        [Fact]
        public void ChestOpenedWithAKeyFillsTheBagAndItsItemIsEquipped()
        {
            using GameSession game = Test();
            // These are snapshots taken before the chest opens, so the asserts below check changes
            // rather than absolute amounts.
            int keys = UserItemData._keyCnt;
            double gold = UserData._myRealGold;
            int wood = UserData._myWood, jewel = UserData._myJewel;
            // Entering 11 and sorting leaves one chest in the box list, shown as " 1" in the
            // scroll, which _btnOpen then opens.
            game.Type("type UIItemBoxBoard/_input 11", "tap UIItemBoxBoard/_btnSort");
            Assert.Contains("_txtTitle \" 1\"", game.Show("UIItemBoxBoard/_scroll"));
            string got = game.Type("tap _btnOpen", "wait 4", "show UIGetItemPopup");
            Assert.Contains("_txtTitle \"Wooden Chest opened\"", got);
            Assert.Contains("_txtCnt \"x100\"", got);
            // Opening this chest takes one key and pays 100 gold and 10 wood but no jewels. It
            // leaves an empty box list, one gem and one item in the bag.
            Assert.Equal(keys - 1, UserItemData._keyCnt);
            Assert.Equal(gold + 100, UserData._myRealGold);
            Assert.Equal(wood + 10, UserData._myWood);
            Assert.Equal(jewel, UserData._myJewel);
            Assert.Empty(UserItemData._myItemBoxList);
            Assert.Single(UserItemData._myGemList);
            Item item = Assert.Single(UserItemData._myItemList);

            game.Type("send UIGetItemPopup OnClickPanel", "tap ItemBoard/ItemTab");
            // Whether the item arrives unidentified depends on what the chest gave, so the
            // identify step runs only in that case and its popup is closed again before the drag.
            if (item._unknown)
            {
                game.Type("tap " + Bag + "/Slot0", "tap UIItemInfoPopup/Unknown/IdentifyButton", "wait 2", "send UIItemInfoPopup OnClose");
            }
            // The drag onto the first equipment slot moves the same Item instance: the bag
            // empties, and the equipped dictionary holds that object, which Assert.Same checks.
            game.Type("drag " + Bag + "/Slot0 ItemBoard/_invenContent/_uiEquipment/Equipment0");
            Assert.Empty(UserItemData._myItemList);
            Assert.Same(item, UserItemData._itemEqList.Values.Single());

            game.Restart();
            game.Type("wait 8", Tab, "tap ItemBoard/ItemTab");
            // After a restart the equipped item is a reloaded object, so only its number is
            // compared. Its slot is found by the dictionary key it was saved under.
            Assert.Equal(item._iNo, UserItemData._itemEqList.Values.Single()._iNo);
            Assert.Single(UserItemData._myGemList);
            Assert.Contains("Glow", game.Show("ItemBoard/_invenContent/_uiEquipment/Equipment" + UserItemData._itemEqList.Keys.Single()));
        }

        [Fact]
        public void WaveTwoItemTutorialOpensItsChestAndMergesAGem()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8");
            // With wave index 2 saved, the second boot opens the item tutorial.
            UserData._myWaveData.idx = 2;
            PlayerPrefEx.setClass("_myWaveData", UserData._myWaveData);
            game.Restart();
            const string T = "UIItemTutorial(Clone)";
            Assert.Contains("\"You got a chest! Open it with a key.\"", game.Type("wait 8", "show " + T + "/_txtDesc"));
            // The tutorial advances on OnClickBtn, with waits between steps. The drag from slot 1
            // onto slot 0 is the gem merge the tutorial asks for.
            game.Type("send " + T + " OnClickBtn", "wait 3", "send " + T + " OnClickBtn", "wait 3", "send UIGetItemPopup OnClickPanel",
                "drag " + Bag + "/Slot1 " + Bag + "/Slot0", "wait 3", "send " + T + " OnClickBtn", "wait 3");
            Assert.Contains("Name \"Ruby Lv2\"", game.Show("UIItemInfoPopup/Gem"));
            game.Type("send " + T + " OnClickPanel", "wait 3");
            Assert.Contains("no object", game.Show(T));
            Assert.Equal(2, UserItemData._tutorialStep);
            Assert.Empty(UserItemData._myItemBoxList);
            // The tutorial's gems end as one merged 50002 and five untouched 51001 entries, and no
            // chest is left.
            Assert.Equal(new[] { 50002, 51001, 51001, 51001, 51001, 51001 }, UserItemData._myGemList.Select(g => g._iNo));
        }

        [Fact]
        public void ChestIsRefusedWithoutKeysOrBagSpaceAndTheKeyCheatAddsKeys()
        {
            using GameSession game = Test();
            // Keys set to 0 make the first open fail for keys, and the chest must stay in the box
            // list.
            Cheat(game, "btnClickKey", 0);
            game.Type("type UIItemBoxBoard/_input 12", "tap UIItemBoxBoard/_btnSort", "tap _btnOpen");
            Assert.Contains("\"Not enough keys.\"", game.Show("Canvas"));
            Assert.Single(UserItemData._myItemBoxList);

            game.Type("send UIItemBoxBoard OnClickAddKey");
            Assert.Equal(10, UserItemData._keyCnt);
            // With 45 owned items the chest check counts the bag as full. The 10 keys from
            // OnClickAddKey rule out a key refusal, and no key is taken.
            for (int i = 0; i < 45; i++)
            {
                Own(UserItemData._myItemList, 10001);
            }
            game.Type("tap _btnOpen");
            Assert.Contains("\"Not enough space in the bag.\"", game.Show("Canvas"));
            Assert.Equal(10, UserItemData._keyCnt);
            Assert.Single(UserItemData._myItemBoxList);
        }

        [Fact]
        public void EnhanceSpendsStonesAndSucceedsOrFailsByItsRoll()
        {
            using GameSession game = Test(() => Own(UserItemData._myItemList, 10001));
            Cheat(game, "btnClickStone", 1000);
            game.Type("tap ItemBoard/ItemTab", "tap " + Bag + "/Slot0");
            Item item = UserItemData._myItemList[0];
            int spent = 0, fails = 0;
            // There are eight attempts on one item. Each costs 10 × (level before + 1) stones
            // whether it fails or not: from +0 the cost is 10, and a success makes the next cost
            // 20.
            for (int i = 0; i < 8; i++)
            {
                int before = item._upgradeCnt;
                // Canvas is shown right after the tap and before the wait, which is when the
                // result text is read.
                string shown = game.Type("tap UIItemInfoPopup/Equip/EnhanceButton", "show Canvas", "wait 1.1");
                spent += 10 * (before + 1);
                fails += item._upgradeCnt == before ? 1 : 0;
                Assert.Contains(item._upgradeCnt == before ? "\"Enhance failed.\"" : "\"Enhance succeeded!\"", shown);
            }
            Assert.Equal(1000 - spent, UserData._myRealEnhanceStone);
            // The roll is random, so the test only requires at least one failure and one success
            // in eight tries.
            Assert.InRange(fails, 1, 7);
            // The shown name carries the final upgrade count as a "+" prefix.
            Assert.Contains("Name \" +" + item._upgradeCnt + " Short Sword\"", game.Show("UIItemInfoPopup/Equip"));
        }

        [Fact]
        public void IdentifyingCostsGoldAndDiscardingRemovesTheItem()
        {
            using GameSession game = Test(() => Own(UserItemData._myItemList, 20001, 2));
            Cheat(game, "btnClickGold", 1000);
            game.Type("tap ItemBoard/ItemTab", "tap " + Bag + "/Slot0");
            // A rating-2 item is unidentified, and its identify price is 100 gold, so gold set to
            // 1000 leaves 900.
            Assert.Contains("IdentifyGold \"100\"", game.Show("UIItemInfoPopup/Unknown"));
            game.Type("tap UIItemInfoPopup/Unknown/IdentifyButton", "wait 2");
            Item item = UserItemData._myItemList[0];
            Assert.False(item._unknown);
            Assert.Equal(900, UserData._myRealGold);
            Assert.Contains("Name \"Leather Armor\"", game.Show("UIItemInfoPopup/Equip"));

            // Removal goes through the confirm popup. The restart checks that the removal was
            // saved, not only made in memory.
            game.Type("send UIItemInfoPopup OnClickRemoveItem", "send UIItemRemovePopup OnClickRemove", "pause");
            Assert.Empty(UserItemData._myItemList);
            game.Restart();
            Assert.Empty(UserItemData._myItemList);
        }

        [Fact]
        public void EqualGemsMergeWhenDraggedTogetherAndAllAtOnceAfterAnAd()
        {
            using GameSession game = Test(() =>
            {
                foreach (int no in new[] { 50001, 50001, 51001, 51001, 52001 })
                {
                    Own(UserItemData._myGemList, no);
                }
            });
            // Dragging slot 1 onto slot 0 merges the two equal 50001 gems into one 50002, whose
            // cell shows "2". The single 52001 has no partner and stays.
            game.Type("tap ItemBoard/GemTab", "drag " + Bag + "/Slot1 " + Bag + "/Slot0");
            Assert.Equal(new[] { 50002, 51001, 51001, 52001 }, UserItemData._myGemList.Select(g => g._iNo));
            Assert.Contains("_txtUpgrade \"2\"", game.Show(Bag + "/Slot0"));
            // Combine-all merges the remaining equal pair, here the two 51001 into one 51002, and
            // the log must carry the index value the assert names.
            game.Type("tap ItemBoard/_btnCombineJewel", "wait 1");
            Assert.Equal(new[] { 50002, 51002, 52001 }, UserItemData._myGemList.Select(g => g._iNo));
            Assert.Contains("\"index\":\"18\"", game.Log);
        }

        [Fact]
        public void ChestAndBagStorageAreExtendedThroughAds()
        {
            using GameSession game = Test();
            // One ad extension of chest storage shows the chests as 0 of 15 and sets
            // _boxStorageUpCnt to 1.
            game.Type("send UIItemBoxBoard OnClickStorageAdd", "send UIBoxStoragePopup(Clone) OnClickExtension", "wait 1");
            Assert.Contains("\"Chests 0/15\"", game.Show("ItemBoard/BoxTab"));
            game.Type("tap ItemBoard/ItemTab", "send ItemBoard StoragePopupActive", "tap ItemBoard/_storagePopup/StorageTab1");
            Assert.Contains("_txtAdsCnt \"3 ads left\"", game.Show("_uiStorageSlotAdd"));
            // Three ad extensions of the bag storage bring _itemStorageCnt to 2. Both counters are
            // checked again after a restart.
            for (int i = 0; i < 3; i++)
            {
                game.Type("send _uiStorageSlotAdd OnClickExtension", "wait 1");
            }
            Assert.Equal(2, UserItemData._itemStorageCnt);
            game.Restart();
            Assert.Equal(1, UserItemData._boxStorageUpCnt);
            Assert.Equal(2, UserItemData._itemStorageCnt);
        }

        [Fact]
        public void KeyCapIsRaisedWithStonesAndKeysRefillOnTheirTimer()
        {
            using GameSession game = Test();
            Cheat(game, "btnClickStone", 100);
            Cheat(game, "btnClickKey", 3);
            // Raising the key cap costs 20 of the 100 stones and lifts the cap to 12.
            game.Type("tap UIItemBoxBoard/_btnAddKey", "tap UIKeyPopup/_btnEnhance");
            Assert.Equal(80, UserData._myRealEnhanceStone);
            Assert.Equal(12, UserItemData.GetKeyMaxCnt());
            // 601 seconds of game time adds exactly one key to the 3 the cheat set, and the board
            // shows the new count against the new cap.
            game.Type("wait 601");
            Assert.Equal(4, UserItemData._keyCnt);
            Assert.Contains("_txtKeyCnt \"(4/12)\"", game.Show("UIItemBoxBoard"));
        }
    }
}
