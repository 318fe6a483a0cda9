// The option popup, the TEST build's cheats and what the game does in the background: saving on pause
// and quit, the retention ping on resume, local reminders.
using System.Linq;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

namespace GrowTower.Tests
{
    public class SettingsTests
    {
        const string Option = "Canvas/UIRootTopBar/SettingPopup";
        const string Lobby = "Canvas/UIRootLobby";

        /// <summary>
        /// Sends OnClickOption to the top bar and waits one second so the popup can open. It
        /// returns the popup's dump, which callers search as text.
        /// </summary>
        static string Open(GameSession game)
        {
            return game.Type("send Canvas/UIRootTopBar OnClickOption", "wait 1", "show " + Option);
        }

        // A TEST build, as a data row changed in the save (GDE keeps changed fields there), then started again.
        static GameSession TestBuild()
        {
            // The first session must reach the lobby (about 8 seconds) before DBLoader's version
            // rows can be changed in memory.
            GameSession game = new GameSession();
            game.Type("wait 8");
            DBLoader.gameVersionDts[0].BuildType = "TEST";
            // Clears the reminders scheduled by this first live start, so a later Assert.Empty
            // sees only what the restarted TEST build schedules.
            NotificationManager.CancelAll();
            game.Restart();
            // The number typed into the WaveTest panel's CntInput is the amount each cheat button
            // grants. The later asserts expect 500.
            game.Type("wait 8", "type " + Lobby + "/WaveTest/CntInput 500");
            return game;
        }

        [Fact]
        public void SoundSwitchedOffStaysOffAfterARestart()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8");
            // The version label is read from the popup's dump, so this also proves the popup
            // opened.
            Assert.Contains("Version \"ver. 1.7.83\"", Open(game));
            // One tap on each toggle switches both sounds from their default on to off.
            game.Type("tap " + Option + "/BgmButton", "tap " + Option + "/EffButton");

            game.Restart();
            game.Type("wait 8");
            // Carriage returns are removed so the expected newline layout matches on either line
            // ending. Each button's name is followed by its indented Off label.
            Assert.Contains("BgmButton\n    Off\n  EffButton\n    Off", Open(game).Replace("\r", ""));
            // After the restart the saved flags are back in Environments, with 0 meaning off.
            Assert.Equal(0, Environments._bgmOn);
            Assert.Equal(0, Environments._effOn);
        }

        [Fact]
        public void RateCommunityAndQuestionOpenTheirAddressesAndNoticeShowsTheServerNotice()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8");
            foreach (string button in new[] { "RateusButton", "CafeButton", "QuestionButton" })
            {
                // The popup is reopened on each pass because tapping any of these buttons closes
                // it, which the "not active" check confirms.
                Open(game);
                Assert.Contains("not active", game.Type("tap " + Option + "/" + button, "show " + Option));
            }
            // OpenedUrls keeps tap order: store page, support page, then mail.
            Assert.StartsWith("https://play.google.com/store/apps/details?id=", Host.OpenedUrls[0]);
            Assert.StartsWith("https://support.example/", Host.OpenedUrls[1]);
            Assert.StartsWith("mailto:", Host.OpenedUrls[2]);

            // The notice popup opens by itself at start. Closing it first means the Welcome text
            // found later can only come from NoticeButton.
            game.Type("tap UIServerNotiPopup(Clone)/_btnClose", "wait 1");
            Assert.DoesNotContain("Welcome", game.Show("UIServerNotiPopup(Clone)"));
            Open(game);
            Assert.Contains("Welcome to Grow Tower!", game.Type("tap " + Option + "/NoticeButton", "show UIServerNotiPopup(Clone)"));
        }

        [Fact]
        public void CheatsAddGoldInATestBuildOnly()
        {
            using GameSession live = new GameSession();
            // In a live build the WaveTest cheat panel stays inactive in the lobby.
            Assert.Contains("not active", live.Type("wait 8", "show " + Lobby + "/WaveTest"));

            using GameSession game = TestBuild();
            game.Type("send " + Lobby + " btnClickGold");
            // The cheat updates both the currency label and the saved _myRealGold string.
            Assert.Contains("_myGoldText \"500\"", game.Show("Canvas/UIShowCurrency"));
            Assert.Equal("500", PlayerPrefs.GetString("_myRealGold"));
            // NotificationManager.Scheduled stays empty, although the live start in TestBuild did
            // schedule reminders before CancelAll.
            Assert.Empty(NotificationManager.Scheduled);
        }

        [Fact]
        public void CheatsSetResourcesStonesKeysStaminaAndDeleteSaveDataClearsTheSave()
        {
            using GameSession game = TestBuild();
            game.Type("send " + Lobby + " btnClickRes", "send " + Lobby + " btnClickStone", "send " + Lobby + " btnClickKey",
                "send " + Lobby + " btnClickStamina");
            Assert.Contains("_myWoodText \"500/", game.Show("Canvas/UIShowCurrency"));
            // _myRealEnhanceStone is cast so all four values compare as int. Each should equal the
            // 500 typed in TestBuild.
            Assert.Equal(new[] { 500, 500, 500, 500 },
                new[] { UserData._myJewel, (int)UserData._myRealEnhanceStone, UserItemData._keyCnt, UserStageData._staminaCnt });

            game.Type("send " + Lobby + " DeleteSaveData");
            // DeleteSaveData removes the saved keys at once, without a restart.
            Assert.False(PlayerPrefs.HasKey("_myRealGold"));
            game.Restart();
            // The restart reads the emptied save, so wood falls back to 0.
            Assert.Contains("_myWoodText \"0/", game.Type("wait 8", "show Canvas/UIShowCurrency"));
        }

        [Fact]
        public void PauseSavesAndTheFirstLiveStartSchedulesTheDailyReminder()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8");
            // 86400 seconds is one day, so the reminder is due a day after the first start.
            Assert.Contains(NotificationManager.Scheduled, n => n.Delay.TotalSeconds == 86400);

            // Gold is changed only in memory. The 777 can survive the restart only if pause writes
            // the save.
            UserData._myRealGold = 777;
            game.Type("pause");
            game.Restart();
            Assert.Contains("_myGoldText \"777\"", game.Type("wait 8", "show Canvas/UIShowCurrency"));
        }

        [Fact]
        public void QuitSavesResumePingsRetentionAndATimedRewardIsClaimedOnceIn4Hours()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8");
            // Splitting on the marker gives one more piece than it has occurrences. The before and
            // after counts therefore differ by the number of new pings, which should be exactly 1
            // for one resume.
            int pings = game.Log.Split("Send : Protocol_check_retention").Length;
            game.Type("pause", "resume", "wait 1");
            Assert.Equal(pings + 1, game.Log.Split("Send : Protocol_check_retention").Length);

            NiobiumStudios.TimedRewards.instance.ClaimPrize(0);
            // 14400 seconds is 4 hours. The newest reminder is the one ClaimPrize added.
            Assert.Equal(14400, NotificationManager.Scheduled.Last().Delay.TotalSeconds);

            UserData._myRealGold = 888;
            game.Type("quit");
            game.Restart();
            Assert.Contains("_myGoldText \"888\"", game.Type("wait 8", "show Canvas/UIShowCurrency"));
            // After the restart, a second claim through the TimedRewards object must add no
            // reminder, because the prize was already claimed within the 4 hours.
            int reminders = NotificationManager.Scheduled.Count;
            game.Type("send TimedRewards ClaimPrize 0");
            Assert.Equal(reminders, NotificationManager.Scheduled.Count);
        }
    }
}
