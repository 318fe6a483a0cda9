// The town: opened by its tutorial at wave 5, buildings built and upgraded on the game clock, workers' income,
// sub-upgrades (workers, lab, guild heroes, barrack minions) and the offline income paid on resume.
using System;
using UnityEngine;
using Xunit;

namespace GrowTower.Tests
{
    public class TownTests
    {
        const string Town = "Canvas/UIRootTown";
        const string Tutorial = "Canvas/UIRootTown/NotiLayout";
        const string Reward = "Canvas/UIRootTopBar/_townRewardPopupObj";

        // A save as earlier play left it (written by the game's own save calls), then the game started again on it.
        static GameSession Saved(Action save)
        {
            GameSession game = new GameSession();
            game.Type("wait 8");
            save();
            game.Restart();
            game.Type("wait 8");
            return game;
        }

        // A building left by earlier play at that slot and level.
        static void Built(string name, int slot, int level)
        {
            // Copies the building's table data, then sets slot and level. _endTime -1 means no
            // build or upgrade is running.
            Bldg bldg = new Bldg();
            bldg.CopyData(DBLoader.GetBldgData(name));
            bldg._slotNo = slot;
            bldg._upgradeCnt = level;
            bldg._endTime = -1;
            UserData.SetBldg(bldg);
        }

        static GameSession Opened(Action save)
        {
            // The town open flag 2, 9000 gold (saved as a string) and 1000 wood and jewel are
            // written before the callback adds buildings.
            return Saved(() =>
            {
                PlayerPrefEx.setInt("_TownOpen", 2);
                PlayerPrefEx.setString("_myRealGold", "9000");
                PlayerPrefEx.setInt("_myWood", 1000);
                PlayerPrefEx.setInt("_myJewel", 1000);
                save();
            });
        }

        /// <summary>
        /// A digit appended to this prefix selects a cell in the side popup's list.
        /// </summary>
        const string Cell = Town + "/BasePopup1/SidePopup/_scroll/content/CellClone(Clone)#";

        [Fact]
        public void HutHiresWorkersLabCutsCostsAndStorageLevel2RaisesTheCapAgain()
        {
            using GameSession game = Opened(() =>
            {
                Built("bldg_workerhut", 1, 1);
                Built("bldg_storage", 2, 1);
                Built("bldg_lab", 3, 2);
            });
            // Opens the town, then hires two workers in the hut at slot 1 (cells 1 and 3) and
            // takes the lab upgrade at slot 3 (cell 2).
            game.Type("tap Canvas/UIRootTownSub/_townBtnObj", "wait 1", "tap " + Town + "/Slot1", "tap " + Cell + "1/_btnBuy",
                "tap " + Cell + "3/_btnBuy", "tap " + Town + "/Slot3", "tap " + Cell + "2/_btnBuy");
            string sub = game.Show("Canvas/UIRootTownSub");
            // One of five gold workers and one of five jewel workers are hired.
            Assert.Contains("_txtGold \"1/5\"", sub);
            Assert.Contains("_txtJewel \"1/5\"", sub);
            Assert.Contains("Upgrade cost 95%", game.Show(Cell + "2"));
            // 9000 - 200 - 200 - 500 = 8100 gold left after the two hires and the lab upgrade.
            Assert.Equal(9000 - 200 - 200 - 500, UserData._myRealGold);

            // The storage at slot 2 is upgraded. After 46 seconds the building at index 5 is level
            // 2, the wood cap is 2,000, and wood shows 810 of the 1000 saved.
            game.Type("tap " + Town + "/Slot2", "tap " + Town + "/BasePopup0/_btnBuy", "wait 46");
            Assert.Equal(2, UserData._myBldgData[5]._upgradeCnt);
            Assert.Contains("\"810/2,000\"", game.Show("Canvas/UIShowCurrency/_myWoodText"));
        }

        [Fact]
        public void GuildHiresAHeroAndBarrackMinionsJoinTheGateOnce()
        {
            using GameSession game = Opened(() =>
            {
                Built("bldg_guild", 1, 1);
                Built("bldg_barrack", 2, 1);
                PlayerPrefEx.setInt("_GateLevel", 3);
            });
            game.Type("tap Canvas/UIRootTownSub/_townBtnObj", "wait 1", "tap " + Town + "/Slot1", "tap " + Cell + "1/_btnBuy",
                "tap " + Town + "/Slot2", "tap " + Cell + "1/_btnBuy", "tap " + Cell + "2/_btnBuy", "tap " + Cell + "3/_btnBuy");
            // The hired hero is written to the _myHeroData JSON as kind 1501 and owned.
            Assert.Contains("\"Hunter\":{\"_myKind\":1501,\"_bOwned\":true", PlayerPrefs.GetString("_myHeroData"));
            // 9000 - 1500 - 300 - 500 - 800 = 5900 gold left.
            Assert.Equal(9000 - 1500 - 300 - 500 - 800, UserData._myRealGold);
            foreach (string kind in new[] { "MinionHumanSword", "MinionHumanBomb", "MinionCatapult" })
            {
                // Each minion must exist exactly once as an active root, so it joined the gate
                // only once.
                Assert.Single(Host.Roots, r => r.name == kind + "(Clone)" && r.activeSelf);
            }
        }

        [Fact]
        public void TutorialAtWave5BuildsTheWorkerHutAndItsWorkerBringsWood()
        {
            using GameSession game = Saved(() =>
            {
                // Wave 5 is saved, so the restarted game opens the town tutorial.
                UserData._myWaveData.idx = 5;
                PlayerPrefEx.setClass("_myWaveData", UserData._myWaveData);
            });
            string next = "send " + Tutorial + " OnClickBtn";
            // Three tutorial steps, then the build. The gauge reads 00:00:0x, so the first build
            // needs only seconds.
            game.Type(next, "wait 2", next, "wait 2", next, "wait 2", "send " + Tutorial + " OnClickBuild", "wait 1");
            Assert.Contains("_txtGageTime \"00:00:0", game.Show(Town + "/_scrollBldg"));

            // After the build finishes and the tutorial closes, the hut is level 1 at index 1 and
            // the town is marked open (2).
            game.Type("wait 3", next, "wait 2", next, "wait 4", "send " + Tutorial + " OnClickBackGround");
            Assert.Equal(1, UserData._myBldgData[1]._upgradeCnt);
            Assert.Equal(2, PlayerPrefs.GetInt("_TownOpen"));
            // The tutorial hires one of the five wood workers.
            Assert.Contains("_txtWood \"1/5\"", game.Show("Canvas/UIRootTownSub"));

            // Over 600 seconds the worker brings one wood, shown and saved.
            game.Type("wait 600");
            Assert.Contains("\"1/1,000\"", game.Show("Canvas/UIShowCurrency/_myWoodText"));
            Assert.Equal(1, PlayerPrefs.GetInt("_myWood"));
        }

        [Fact]
        public void BuildsAreChargedAndTimedStorageRaisesTheCapAndShortResourcesAreRefused()
        {
            using GameSession game = Saved(() =>
            {
                PlayerPrefEx.setInt("_TownOpen", 2);
                PlayerPrefEx.setString("_myRealGold", "9000");
                PlayerPrefEx.setInt("_myWood", 250);
                PlayerPrefEx.setInt("_myJewel", 250);
            });
            // Builds the Town Hall at slot 2 for 2000 gold (9000 → 7000). A reminder is scheduled
            // for its 1800-second build.
            game.Type("tap Canvas/UIRootTownSub/_townBtnObj", "wait 1", "tap " + Town + "/Slot2", "tap _btnShowPopup", "wait 1",
                "tap " + Town + "/BasePopup0/_btnBuy", "wait 1");
            Assert.Equal(7000, UserData._myRealGold);
            Assert.Contains("in 1800s \"Town Hall is done\"", game.Log);

            // Paging right twice picks the storage. It finishes in 47 seconds, raises the wood cap
            // to 1,500 and uses all 250 wood.
            game.Type("tap " + Town + "/Slot2", "tap _btnShowPopup", "wait 1", "send " + Town + "/BasePopup0 OnClickRight", "wait 1",
                "send " + Town + "/BasePopup1 OnClickRight", "wait 1", "tap " + Town + "/BasePopup0/_btnBuy", "wait 47");
            Assert.Equal(1, UserData._myBldgData[5]._upgradeCnt);
            Assert.Contains("\"0/1,500\"", game.Show("Canvas/UIShowCurrency/_myWoodText"));

            // The next upgrade is refused for short resources. Gold stays at 6500 and no timer
            // starts, so _endTime remains -1.
            game.Type("tap " + Town + "/Slot2", "wait 1", "tap " + Town + "/BasePopup0/_btnBuy", "wait 1");
            Assert.Contains("Not enough resources.", game.Show("UISimpleAlert(Clone)"));
            Assert.Equal(6500, UserData._myRealGold);
            Assert.Equal(-1, UserData._myBldgData[5]._endTime);
        }

        [Fact]
        public void AStartAfterTimeAwayOpensTheOfflineReward()
        {
            using GameSession game = Saved(() =>
            {
                // A hut sub-level plus an out time 700 seconds back. On start the reward popup
                // shows 1 wood and the out time is reset to 0.
                UserTownData.SetUpgradeCnt("bldg_workerhut_02", 1);
                UserTownData.SetOutTime(Util.GetUnixTime() - 700);
            });
            Assert.Contains("_txtWood \"1\"", game.Show(Reward));
            Assert.Equal(0, UserTownData._outUnixTime);
        }

        [Fact]
        public void OfflineIncomeFromTheOutTimePaysNormallyOrTwiceWithAnAd()
        {
            using GameSession game = Saved(() => UserTownData.SetUpgradeCnt("bldg_workerhut_02", 1));
            // Pausing for 610 seconds records an out time, and the resume pays it. The 1.5-second
            // wait lets the reward popup open.
            Host.Pause(true);
            game.Type("wait 610");
            Host.Pause(false);
            game.Type("wait 1.5");
            Assert.Contains("_txtWood \"1\"", game.Show(Reward));
            int wood = UserData._myWood;
            game.Type("send " + Reward + " OnClickNormalReward", "wait 1");
            // The normal claim pays the 1 wood shown.
            Assert.Equal(wood + 1, UserData._myWood);

            Host.Pause(true);
            game.Type("wait 610");
            Host.Pause(false);
            game.Type("wait 1.5");
            wood = UserData._myWood;
            game.Type("send " + Reward + " OnClickAdsReward", "wait 1");
            // The ad claim pays twice (2 wood), and either claim resets the out time to 0.
            Assert.Equal(wood + 2, UserData._myWood);
            Assert.Equal(0, UserTownData._outUnixTime);
        }
    }
}
