// Stamina and the modes that spend it: the energy popup, a stage of the map, infinity mode and boss (champ) mode.
using System;
using UnityEngine;
using Xunit;

namespace GrowTower.Tests
{
    public class StageTests
    {
        const string Map = "Canvas/UIRootLobby/Map";

        // A save as earlier play left it (written by the game's own save calls), then the game started again on it.
        static GameSession Saved(Action save)
        {
            GameSession game = new GameSession();
            game.Type("wait 8");
            // The callback runs in the first session. SaveData then persists the stage list, so
            // the restarted game loads it.
            save();
            UserStageData.SaveData();
            game.Restart();
            game.Type("wait 8");
            return game;
        }

        /// <summary>
        /// Marks the first clearedStages entries clear and sets the champ-mode open flag.
        /// clearedStages must not exceed the stage list's length.
        /// </summary>
        static void Unlock(int clearedStages)
        {
            for (int i = 0; i < clearedStages; i++)
            {
                UserStageData._stageDataList[i]._clear = true;
            }
            PlayerPrefEx.setInt("_bChampModeOpen", 1);
        }

        // The top bar's stamina view: count and refill time.
        static string Stamina
        {
            // Returns count and refill time joined by a space, for example "29/30 10:00" or "30/30
            // MAX".
            get { return GameSceneClass._gTopBarUiRoot._uiStamina._txtCnt.text + " " + GameSceneClass._gTopBarUiRoot._uiStamina._txtTime.text; }
        }

        static void StartStage(GameSession game, int stage)
        {
            // Opens the map, selects the stage's ball, then presses start in the stage detail.
            game.Type("send " + Map + " SetActive 1", "send " + Map + "/_cellListTs/Stage" + stage + " OnClickLevelBall",
                "send " + Map + "/_stageDetail OnClickStart");
        }

        [Fact]
        public void EnergyAdsAddStaminaFiveTimesAndBuyingIsDeclined()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8", "send Canvas/UIRootTopBar OnClickStamina");
            // Six ad clicks against a limit of five. The sixth adds nothing: 30 + 5 × 5 = 55.
            for (int i = 0; i < 6; i++)
            {
                game.Type("send UIEnergyPopup(Clone) OnClickAd");
            }
            Assert.Contains("_txtAdCnt \"5/5\"", game.Show("UIEnergyPopup(Clone)"));
            Assert.Equal(55, UserStageData._staminaCnt);

            // Buying energy_1 goes through the shop confirm and fails at billing, leaving stamina
            // at 55.
            game.Type("send UIEnergyPopup(Clone) OnClickBuy 0", "tap Canvas/UIRootLobby/ShopPopup/BuyButton", "wait 2");
            Assert.Contains("Purchase failed: energy_1", game.Log);
            Assert.Equal(55, UserStageData._staminaCnt);
        }

        [Fact]
        public void StageStartedFromTheMapIsPlayedAndClearedOnAWin()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8", "send " + Map + " SetActive 1");
            Assert.Contains("_goLock", game.Show(Map + "/_cellListTs/Stage2"));
            StartStage(game, 1);
            // Starting stage 1 costs one stamina (30 → 29) and starts the 10:00 refill timer.
            Assert.Equal("29/30 10:00", Stamina);
            Assert.Contains("\"WAVE 1\"", game.Show("Canvas/UIRootGame/WaveBar"));

            // After 60 seconds the stage is won. The map shows stage 1 cleared and stage 2 as the
            // current one.
            game.Type("wait 60", "send " + Map + " SetActive 1");
            Assert.True(UserStageData._stageDataList[0]._clear);
            Assert.Contains("_goClear", game.Show(Map + "/_cellListTs/Stage1"));
            Assert.Contains("_goNow", game.Show(Map + "/_cellListTs/Stage2"));
        }

        [Fact]
        public void InfinityStartsAtItsWaveAndAWinMovesItOn()
        {
            using GameSession game = Saved(() => Unlock(22));
            game.Type("send Canvas/UIRootLobby OnClickIfStart", "send UIInfinityPopup(Clone) OnClickStart");
            // Infinity costs 5 stamina (30 → 25). It clears _selectStage because no map stage is
            // being played.
            Assert.StartsWith("25/30", Stamina);
            Assert.Null(UserStageData._selectStage);

            // A win raises _ifBsetIdx to 2, and the popup's next start shows WAVE 2.
            game.Type("wait 60", "send Canvas/UIRootLobby OnClickIfStart");
            Assert.Contains("_txtWave \"WAVE 2\"", game.Show("UIInfinityPopup(Clone)"));
            Assert.Equal(2, UserStageData._ifBsetIdx);
        }

        [Fact]
        public void BossPopupStartsTheChampFightThatEndsWithItsResult()
        {
            using GameSession game = Saved(() => Unlock(50));
            game.Type("send Canvas/UIRootLobby OnClickBoss");
            Assert.Contains("_txtBossLv \"LV5 Goblin Champion\"", game.Show("UIBossPopup(Clone)"));

            // The battle costs 5 stamina (30 → 25). After 15 seconds champ mode is running and a
            // boss skill has been logged.
            game.Type("tap UIBossPopup(Clone)/_btnBattle", "wait 15");
            Assert.True(Global._bDuringChampMode);
            Assert.Equal(25, UserStageData._staminaCnt);
            Assert.Contains("=== doSkill === : PowerAttack", game.Log);

            // The fight ends within the next 120 seconds, clearing the flag and returning to the
            // lobby.
            game.Type("wait 120");
            Assert.False(Global._bDuringChampMode);
            Assert.True(GameSceneClass._gLobbyUiRoot.gameObject.activeInHierarchy);
        }

        [Fact]
        public void StartsAreRefusedBeforeTheirUnlockOrWithoutStamina()
        {
            using GameSession game = new GameSession();
            // On a fresh save both starts are refused. Stamina stays 30 and the boss popup is
            // never created.
            game.Type("wait 8", "send Canvas/UIRootLobby OnClickIfStart", "send UIInfinityPopup(Clone) OnClickStart",
                "send Canvas/UIRootLobby OnClickBoss");
            Assert.Equal(30, UserStageData._staminaCnt);
            Assert.Null(GameSceneClass._gUIBossPopup);

            UserStageData._staminaCnt = 0;
            // With no stamina the stage start opens the energy popup instead of the game UI. The
            // game root may not exist yet, hence the null check.
            StartStage(game, 1);
            Assert.True(GameSceneClass._gUIEnergyPopup.gameObject.activeSelf);
            Assert.False(GameSceneClass._gGameUiRoot != null && GameSceneClass._gGameUiRoot.gameObject.activeInHierarchy);
        }

        [Fact]
        public void StaminaRefillsOnItsTimerUpToTheCapAndAnInfinityMilestoneGivesAChest()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8");
            StartStage(game, 1);
            // One stamina spent with a 10:00 timer. After 598 seconds 00:02 remain, and 2 more
            // seconds refill to the cap of 30, where the timer shows MAX.
            game.Type("wait 598");
            Assert.Equal("29/30 00:02", Stamina);
            game.Type("wait 2");
            Assert.Equal("30/30 MAX", Stamina);

            string claim = "send UIInfinityPopup(Clone)/Reward OnClick";
            int boxes = UserItemData._myItemBoxList.Count;
            // At the start wave no milestone is reached, so the claim adds no box.
            game.Type("send Canvas/UIRootLobby OnClickIfStart", claim);
            Assert.Equal(boxes, UserItemData._myItemBoxList.Count);
            // With _ifBsetIdx at 10 the claim gives one box, and the label moves to the next
            // milestone, wave 20.
            UserStageData._ifBsetIdx = 10;
            game.Type(claim);
            Assert.Equal(boxes + 1, UserItemData._myItemBoxList.Count);
            Assert.Contains("\"Reward at wave 20\"", game.Show("UIInfinityPopup(Clone)/Reward"));
        }
    }
}
