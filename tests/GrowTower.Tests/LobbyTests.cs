// The lobby's progression and its TEST-build cheats: upgrades, heroes, towers, return, talents, tutorials.
using System;
using UnityEngine;
using Xunit;

namespace GrowTower.Tests
{
    /// <summary>
    /// Each test boots a saved game through Saved, uses the lobby cheats to set currencies, then
    /// checks both the in-memory statics and what a Restart reloads.
    /// </summary>
    public class LobbyTests
    {
        /// <summary>
        /// The cheat methods are sent to this lobby root.
        /// </summary>
        const string Lobby = "Canvas/UIRootLobby";

        // A TEST build (the data's BuildType overridden in the save) on a save that earlier play left, started again.
        static GameSession Saved(Action save = null, int wait = 8)
        {
            GameSession game = new GameSession();
            // The first boot runs to the lobby and "quit" ends that play. Prefs written after it
            // go into the save that Restart loads.
            game.Type("wait 8", "quit");
            PlayerPrefs.SetString("GDE:VERSION:BuildType", "TEST");
            save?.Invoke();
            game.Restart();
            // Callers pass a short wait when they must see what the boot shows first, then wait
            // out the rest themselves.
            game.Type("wait " + wait);
            return game;
        }

        static void Cheat(GameSession game, string method, int count)
        {
            // The count is typed into CntInput before the cheat method, which sets that amount.
            game.Type("type CntInput " + count, "send " + Lobby + " " + method);
        }

        static void Wave(int idx)
        {
            // Current and best wave are both set and written as one class entry, so the restart
            // reads them together.
            UserData._myWaveData.idx = idx;
            UserData._myWaveData._myBestWaveIdx = idx;
            PlayerPrefEx.setClass("_myWaveData", UserData._myWaveData);
        }

        static void OwnGem(int no)
        {
            // Only the gem's number is set. SaveData keeps it for the next boot, where the tower
            // build uses 50001.
            UserItemData._myGemList.Add(new Item { _iNo = no });
            UserItemData.SaveData();
        }

        [Fact]
        public void GateMinionAndTenLevelUpsAreChargedAndSaved()
        {
            using GameSession game = Saved();
            Cheat(game, "btnClickGold", 10000);
            Cheat(game, "btnClickStone", 100);
            // The gate rises from 1 to 12: one UpgradeGate tap plus ten levels from OnClickLv10.
            // Bowman's enhance is bought along the way.
            game.Type("tap UpgradeGate", "tap GateEnhance", "tap CastleBoard/Bowman", "tap CastleBoard/Bowman/EnhanceButton",
                "send " + Lobby + " ShowCastleLvUp", "send Canvas/UILevelUp OnClickLv10");
            Assert.Contains("GateLevel \"12\"", game.Show("CastleBoard"));
            Assert.Contains("Price \"5\"", game.Show("CastleBoard/Bowman/EnhanceButton"));
            // 10000 less charges of 100, 50 and 3750 leaves 6100, the same string the restart
            // reads back from the _myRealGold pref.
            Assert.Equal(10000 - 100 - 50 - 3750, UserData._myRealGold);
            // Two stone charges of 10 and 5 leave 85 of the 100.
            Assert.Equal(100 - 10 - 5, UserData._myRealEnhanceStone);
            game.Restart();
            // Gate level, gate enhance and Bowman's level and enhance must all survive the
            // restart.
            Assert.Equal(12, UserData._GateLevel);
            Assert.Equal(1, UserData._myGateData.enhanceLv);
            Assert.Equal(2, UserData._BowManData.lv);
            Assert.Equal(1, UserData._BowManData.enhanceLv);
            Assert.Equal("6100", PlayerPrefs.GetString("_myRealGold"));
        }

        [Fact]
        public void StageRewardHeroIsRemovedEquippedLevelledEnhancedAndShown()
        {
            using GameSession game = Saved(() =>
            {
                // Marking stage 5 cleared before the second boot makes the lobby award Hunter at
                // boot. The wait of 1 catches HeroGetPopup before the test waits the remaining 7
                // seconds.
                UserStageData.GetStageData(5)._clear = true;
                UserStageData.SaveData();
            }, 1);
            Assert.Contains("_heroNameText \"Hunter\"", game.Show("HeroGetPopup"));
            game.Type("wait 7");
            // Once the popup closes, Hunter is already in the deck, as its RemoveButton shows.
            Assert.Contains("RemoveButton", game.Show("GridHero/Hunter"));
            Cheat(game, "btnClickGold", 1000);
            Cheat(game, "btnClickStone", 100);
            game.Type("tap GridHero/Hunter/RemoveButton");
            Assert.DoesNotContain("FaceCut_Hunter", game.Show(Lobby + "/Deck"));
            // The sub popup and HeroDetailPopup are opened by SetActive rather than by a tap,
            // after Hunter is equipped again, levelled by BTN_Hunter and enhanced.
            game.Type("tap GridHero/Hunter/EquipButton", "tap BTN_Hunter", "tap GridHero/Hunter/EnhanceButton",
                "send " + Lobby + "/SubPopup SetActive 1", "send " + Lobby + "/SubPopup/HeroDetailPopup SetActive 1");
            Assert.Contains("FaceCut_Hunter", game.Show(Lobby + "/Deck"));
            string detail = game.Show("HeroDetailPopup");
            Assert.Contains("nameText \"Hunter\"", detail);
            Assert.Contains("_txtEnhanceLv \"1\"", detail);
            // Equipping also puts a Hunter on Team1 in the running game.
            Assert.NotNull(GameSceneClass._gMGGame._gHeroManager.getHero(ePrefabs.Hunter, eTeam.Team1));
            game.Type("quit");
            game.Restart();
            // Paladin stays first in the deck, and Hunter follows after the remove and re-equip.
            Assert.Equal(new[] { ePrefabs.Paladin, ePrefabs.Hunter }, UserData._myHeroDeckList);
            Assert.Equal(2, UserData._myHeroData[ePrefabs.Hunter]._myLv);
            Assert.Equal(1, UserData._myHeroData[ePrefabs.Hunter]._enhanceLv);
        }

        [Fact]
        public void TowerIsBuiltEquippedLevelledReinforcedAndScrapped()
        {
            using GameSession game = Saved(() => OwnGem(50001));
            // Wood set to 100 drops to 90 after the build, and the one 50001 gem is used up.
            Cheat(game, "btnClickRes", 100);
            Cheat(game, "btnClickGold", 1000);
            Cheat(game, "btnClickStone", 100);
            game.Type("tap TowerBuild", "tap UIBuildTower/BuyButton", "wait 1");
            Assert.Equal(90, UserData._myWood);
            Assert.Equal(0, UserItemData.GetMyItemCnt(50001));
            // RedCannon1 is equipped into PickTop1, which the gate level from UpgradeGate opens,
            // then levelled by BTN_RedCannon1 and enhanced.
            game.Type("tap UpgradeGate", "tap GridTower/RedCannon1/EquipButton", "tap PickTop1", "tap BTN_RedCannon1",
                "tap GridTower/RedCannon1/EnhanceButton");
            Assert.Equal(ePrefabs.RedCannon1, UserData._myTowerDeckList[0]);
            Assert.NotNull(GameSceneClass._gMGGame._gStageManager._equipTowerEn[0]);
            Assert.Contains("levelText \"2\"", game.Show("GridTower/RedCannon1"));
            game.Type("send " + Lobby + "/SubPopup SetActive 1", "send " + Lobby + "/SubPopup/TowerDetailPopup SetActive 1",
                "tap TowerDetailPopup/Reinforce1");
            // The first Reinforce1 tap raises it to +1. Together with the enhance this makes two
            // charges of 10 stones, leaving 80.
            Assert.Contains("reinforce1LvText \"+1\"", game.Show("TowerDetailPopup"));
            Assert.Equal(100 - 10 - 10, UserData._myRealEnhanceStone);
            // A second Reinforce1 tap changes nothing: the level stays +1, with _obtainNum at 0.
            game.Type("tap TowerDetailPopup/Reinforce1");
            Assert.Contains("reinforce1LvText \"+1\"", game.Show("TowerDetailPopup"));
            Assert.Equal(0, UserData._myTowerData[ePrefabs.RedCannon1]._obtainNum);
            game.Type("tap TowerRemove", "tap TowerRemovePopup/RemoveButton");
            Assert.DoesNotContain("RedCannon1", game.Show("GridTower"));
            // Two gold charges of 100 and a scrap refund of 50 give 1000 − 100 − 100 + 50 = 850.
            // The deck slot returns to None.
            Assert.Equal(1000 - 100 - 100 + 50, UserData._myRealGold);
            Assert.Equal(ePrefabs.None, UserData._myTowerDeckList[0]);
            game.Restart();
            // After the restart the scrapped tower is no longer owned.
            Assert.False(UserData._myTowerData[ePrefabs.RedCannon1]._bOwned);
        }

        [Fact]
        public void ReturnResetsProgressAndPaysStones()
        {
            using GameSession game = Saved(() =>
            {
                // Wave 10 and gate level 7 are the progress that the return resets.
                Wave(10);
                PlayerPrefEx.setInt("_GateLevel", 7);
            });
            game.Type("tap " + Lobby + "/Return");
            // 14 fits the formula written in the ad-return test with no ad and no town bonus: 10 +
            // 10 / 5 × 2 = 14.
            Assert.Contains("_returnRewardText \"14\"", game.Show("ReturnPopup"));
            game.Type("tap ReturnPopup/ReturnButton", "wait 6");
            Assert.Contains("NowWave \"WAVE 1\"", game.Show(Lobby + "/NowWave"));
            Assert.Contains("GateLevel \"1\"", game.Show("CastleBoard/GateLevel"));
            Assert.Equal(14, UserData._myRealEnhanceStone);
            // The return is marked in the _FirstReturn pref as 1.
            Assert.Equal(1, PlayerPrefs.GetInt("_FirstReturn"));
        }

        [Fact]
        public void TalentPointIsSpentSavedAndResetBehindAnAd()
        {
            using GameSession game = Saved();
            // One point on Cell0 shows 1/5 and leaves the saved point count at 0. The upgrade is
            // stored under the talent's IndexName.
            game.Type("tap Talents/Cells/Cell0", "tap Talents/Plus");
            Assert.Contains("Count \"1/5\"", game.Show("Talents/Cells/Cell0"));
            Assert.Equal(0, PlayerPrefs.GetInt("_talPoint"));
            Assert.Equal(1, UserData.GetTalentsUpgrade(DBLoader.GetTalentsData(0).IndexName));
            // Reset runs only after the rewarded video. It puts the cell back to 0/5 and leaves
            // _talPoint at 2.
            game.Type("tap Talents/Reset", "wait 1");
            Assert.Contains("Ad shown: rewarded video", game.Log);
            Assert.Contains("Count \"0/5\"", game.Show("Talents/Cells/Cell0"));
            Assert.Equal(2, UserData._talPoint);
        }

        [Fact]
        public void WaveThreeOpensTheTowerTabAndItsTutorialBuildsAndEquips()
        {
            using GameSession game = Saved(() =>
            {
                // Wave 3 with a 50001 gem, 10 wood and 10 jewels saved is what the boot needs to
                // open the tower tab and its tutorial.
                Wave(3);
                OwnGem(50001);
                PlayerPrefEx.setInt("_myWood", 10);
                PlayerPrefEx.setInt("_myJewel", 10);
            });
            Assert.DoesNotContain("TabTower [off] (disabled)", game.Show("MainFrame/Tabs"));
            Assert.Contains("Desc \"Towers are open!\"", game.Show("UITowerTutorial(Clone)"));
            // Five OnClickHandle steps, each followed by 6 seconds, run the tutorial to its end.
            // It builds and equips RedCannon1 and sets the _towerTutorial pref to 1.
            for (int i = 0; i < 5; i++)
                game.Type("send UITowerTutorial(Clone) OnClickHandle", "wait 6");
            Assert.Equal(1, PlayerPrefs.GetInt("_towerTutorial"));
            Assert.Equal(ePrefabs.RedCannon1, UserData._myTowerDeckList[0]);
            Assert.Contains("Desc \"Your tower now defends the gate.\"", game.Show("UITowerTutorial(Clone)"));
        }

        [Fact]
        public void CostsAreRefusedWhenShort()
        {
            using GameSession game = Saved(() => OwnGem(50001));
            // With no cheat run, every purchase is refused: levels, enhance and tower ownership
            // stay as they were, and the gem is kept.
            game.Type("tap UpgradeGate", "tap GateEnhance", "tap BTN_Paladin", "tap TowerBuild", "tap UIBuildTower/BuyButton");
            Assert.Equal(1, UserData._GateLevel);
            Assert.Equal(0, UserData._myGateData.enhanceLv);
            Assert.Equal(1, UserData._myHeroData[ePrefabs.Paladin]._myLv);
            Assert.False(UserData._myTowerData[ePrefabs.RedCannon1]._bOwned);
            Assert.Equal(1, UserItemData.GetMyItemCnt(50001));
            // 99 gold still buys no gate level, and none of the 99 is taken.
            Cheat(game, "btnClickGold", 99);
            game.Type("tap UpgradeGate");
            Assert.Equal(1, UserData._GateLevel);
            Assert.Equal(99, UserData._myRealGold);
        }

        [Fact]
        public void DeckHoldsFiveWithPaladinFixed()
        {
            using GameSession game = Saved(() =>
            {
                foreach (ePrefabs hero in new[] { ePrefabs.Hunter, ePrefabs.Warrior, ePrefabs.Monk, ePrefabs.Archer, ePrefabs.FrostMage })
                    UserData._myHeroData[hero]._bOwned = true;
                PlayerPrefEx.setDic("_myHeroData", UserData._myHeroData);
            });
            // Paladin is fixed in the deck, so its cell shows neither an equip nor a remove
            // button.
            Assert.DoesNotContain("EquipButton", game.Show("GridHero/Paladin"));
            Assert.DoesNotContain("RemoveButton", game.Show("GridHero/Paladin"));
            // Five heroes are equipped in order. The deck stops at 5 with Paladin, so FrostMage,
            // the last one, is refused and keeps its EquipButton.
            foreach (string hero in new[] { "Hunter", "Warrior", "Monk", "Archer", "FrostMage" })
                game.Type("tap GridHero/" + hero + "/EquipButton");
            Assert.Equal(5, UserData._myHeroDeckList.Count);
            Assert.DoesNotContain(ePrefabs.FrostMage, UserData._myHeroDeckList);
            Assert.Contains("EquipButton", game.Show("GridHero/FrostMage"));
        }

        [Fact]
        public void TowerSlotsOpenWithGateLevels()
        {
            using GameSession game = Saved();
            Cheat(game, "btnClickGold", 10000);
            string[] slots = { "PickTop1", "PickBottom1", "PickTop2", "PickBottom2", "PickTop3", "PickBottom3" };
            // open[i] is the gate level at which slots[i] appears. Level 1 shows none, level 2
            // shows PickTop1 and PickBottom1, and level 6 shows all six.
            int[] open = { 2, 2, 3, 4, 5, 6 };
            for (int level = 1; level <= 6; level++)
            {
                // The field is read before each gate tap, so the loop checks levels 1 to 6. The
                // 10000 gold covers the taps.
                string field = game.Show(Lobby + "/Field");
                for (int i = 0; i < slots.Length; i++)
                    Assert.Equal(level >= open[i], field.Contains(slots[i]));
                game.Type("tap UpgradeGate");
            }
        }

        [Fact]
        public void AdsReturnDoublesStonesAndTownBonusAdds()
        {
            using GameSession game = Saved(() =>
            {
                Wave(20);
                PlayerPrefEx.setInt("_AdsReturnCnt", 1);
                // Five upgrades of bldg_lab_01 give the 1 + 5 × 0.1 town factor in the formula
                // below.
                UserTownData.SetUpgradeCnt("bldg_lab_01", 5);
            });
            game.Type("tap " + Lobby + "/Return", "tap ReturnPopup/AdsReturnButton", "wait 6");
            // (10 + 20 / 5 * 2) * (1 + 5 * 0.1) * 2
            Assert.Equal(54, UserData._myRealEnhanceStone);
            // The ad return raises _AdsReturnCnt from 1 to 3 and resets the wave to 1.
            Assert.Equal(3, PlayerPrefs.GetInt("_AdsReturnCnt"));
            Assert.Equal(1, UserData._myWaveData.idx);
        }
    }
}
