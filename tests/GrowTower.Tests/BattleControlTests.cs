// The battle's controls: hero buttons, auto-skill and auto-battle, play speed, pause/leave/quit, ads between auto waves.
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static GrowTower.Tests.BattleTests;

namespace GrowTower.Tests
{
    /// <summary>
    /// Each test builds its own GameSession through BattleTests.Battle, which has already tapped
    /// the lobby's Battle button, and disposes it at the end; WaitFor comes from BattleTests
    /// through the static using.
    /// </summary>
    public class BattleControlTests
    {
        const string Game = "Canvas/UIRootGame";
        const string Paladin = Game + "/HeroSlot/Paladin";

        /// <summary>
        /// The printed view of the team's WP text; tests look for a quoted number in it, such as
        /// "\"5\"".
        /// </summary>
        static string Wp(GameSession game)
        {
            return game.Show(Game + "/WP/_myWPText");
        }

        /// <summary>
        /// Looked up anew on each call, so every assertion sees the Paladin of team 1 as the
        /// running game holds it at that moment.
        /// </summary>
        static CONHero Hero()
        {
            return GameSceneClass._gMGGame._gHeroManager.getHero(ePrefabs.Paladin, eTeam.Team1);
        }

        // A save past a return, which unlocks auto-skill and auto-battle.
        static void Returned()
        {
            UserData._FirstReturn = 1;
            // Battle runs this before Restart, and the restarted game reads the save, so the pref
            // must carry the value as well as the field.
            PlayerPrefEx.setInt("_FirstReturn", 1);
        }

        [Fact]
        public void HeroButtonCastsTheSkillForWpAndSummonsTheFallenHeroAgain()
        {
            using GameSession game = Battle(3);
            // On a fresh battle the first tap comes before WP reaches the skill's cost, so the
            // hero must not be left SkillReady.
            game.Type("tap " + Paladin);
            Assert.True(GamePlayData._wpDic[eTeam.Team1] < Hero().getSkillWp());
            Assert.NotEqual(eCharacterStatus.SkillReady, Hero().getStatus());
            game.Type("wait 8", "tap " + Paladin);
            Assert.Contains("\"5\"", Wp(game));
            game.Type("wait 1.5");
            Assert.True(Hero().getCurSkillCoolDown() > 0f);
            Assert.Contains(UnityEngine.Object.FindObjectsOfType<CONGoblin>(), m => m.getStatus() == eCharacterStatus.Stun);
            // Waits up to 40 seconds for the slot to show a cost of 3; a second later the hero is
            // gone and the slot shows its summon cooldown.
            WaitFor(game, Paladin, "WpCost \"3\"", 40);
            game.Type("wait 1");
            Assert.False(Hero().gameObject.activeSelf);
            Assert.Contains("SummonCool", game.Show(Paladin));
            game.Type("wait 4");
            Assert.DoesNotContain("SummonCool", game.Show(Paladin));
            Assert.Contains("\"10\"", Wp(game));
            // With 10 WP, the summon costs 3 and leaves 7, and the slot's cost returns to 5.
            game.Type("tap " + Paladin);
            Assert.Contains("\"7\"", Wp(game));
            Assert.True(Hero().gameObject.activeSelf);
            Assert.Contains("WpCost \"5\"", game.Show(Paladin));
        }

        [Fact]
        public void AutoSkillPassCostsGoldThenSkillsCastThemselvesAndAutoBattleChainsTheNextWave()
        {
            using GameSession game = Battle(0, g =>
            {
                Returned();
                GameSceneClass._gUiCurrency.UpdateGold(2000, true);
            });
            // Two taps together spend (100 + 20) × 10 = 1200 of the 2000 gold, leaving 800, and
            // store 10 auto-skill uses switched on.
            game.Type("tap " + Game + "/AutoSkillPass/BuyButton", "tap " + Game + "/AutoSkillPass/BuyButton");
            Assert.Equal(2000 - (100 + 20) * 10, UserData._myRealGold);
            Assert.Equal(10, PlayerPrefs.GetInt("_autoSkillCnt"));
            Assert.Equal(1, PlayerPrefs.GetInt("_autoSkillOnOff"));
            // Polls for up to 20 seconds until a skill's cooldown starts; no hero is tapped, so a
            // cast here comes from auto-skill.
            for (int i = 0; i < 20 && Hero().getCurSkillCoolDown() <= 0f; i++)
            {
                game.Type("wait 1");
            }
            Assert.True(Hero().getCurSkillCoolDown() > 0f);
            game.Type("send " + Game + "/AutoBattle/AutoBattleButton ToggleAutoBattle");
            Assert.Equal(1, PlayerPrefs.GetInt("_autoBattleOnOff"));
            // Wave one's bar ends at "/ 10" (see BattleTests), so "/ 13" means a later wave has
            // begun, and the inactive Result shows that no result screen stopped the chain.
            WaitFor(game, Game + "/WaveBar", "/ 13");
            Assert.Contains("not active", game.Show(Game + "/Result"));
        }

        [Fact]
        public void SpeedButtonCyclesTheAllowedRatesAndASpeedItemAddsX3()
        {
            using GameSession game = Battle();
            string speed = Game + "/Speed/SpeedButton";
            Assert.Contains("\"X1\"", game.Show(speed));
            Assert.Equal(1.5f, Time.timeScale);
            // Labels and scales differ: X1 is 1.5, X2 is 2, X0.5 is 1, and the third press comes
            // back to X1.
            foreach (var (label, rate) in new[] { ("X2", 2f), ("X0.5", 1f), ("X1", 1.5f) })
            {
                game.Type("send " + speed + " ChangeSpeedToNext");
                Assert.Contains("\"" + label + "\"", game.Show(speed));
                Assert.Equal(rate, Time.timeScale);
            }
            UserData.UpdateSpeed2(600);
            game.Restart();
            // Restart returns to the lobby, so the battle is entered again; with the speed item,
            // two presses from X1 reach X3 at 2.5, saved as index 3.
            game.Type("wait 8", "tap Canvas/UIRootLobby/Battle", "send " + speed + " ChangeSpeedToNext", "send " + speed + " ChangeSpeedToNext");
            Assert.Contains("\"X3\"", game.Show(speed));
            Assert.Equal(2.5f, Time.timeScale);
            Assert.Equal(3, PlayerPrefs.GetInt("_currentSpeedRateIdx"));
        }

        [Fact]
        public void PauseStopsTimeResumeRestartsItMainMenuLeavesAndBackAsksToQuit()
        {
            using GameSession game = Battle();
            game.Type("wait 2", "tap Canvas/UIRootTopBar/_pauseBtnObj");
            Assert.Equal(0f, Time.timeScale);
            string wp = Wp(game);
            game.Type("wait 3");
            // At scale 0, three seconds of stepping must leave WP unchanged.
            Assert.Equal(wp, Wp(game));
            game.Type("tap Canvas/UIRootTopBar/PausePopup/ResumeButton");
            Assert.Equal(1.5f, Time.timeScale);
            game.Type("tap Canvas/UIRootTopBar/_pauseBtnObj", "tap Canvas/UIRootTopBar/PausePopup/MainMenuButton");
            WaitFor(game, "Canvas/UIRootLobby/NowWave", "WAVE 1", 5);
            // Leaving through the main menu must count no play in the auto-balance data.
            Assert.Equal(0, UserData._myAutoBalData.playCount);
            // Back closes the open popups one by one (the policy waits for its answer), then asks to quit
            game.Type("tap UIPolicyPopup(Clone)/_btnAgree");
            // Show's output starts with "error" while the quit popup is absent, so this closes the
            // top layer up to 12 times until it appears.
            for (int i = 0; i < 12 && game.Show("Canvas/QuitPopup").StartsWith("error"); i++)
            {
                game.Type("send MGLayer TopLayerClose", "wait 0.5");
            }
            game.Type("tap Canvas/QuitPopup/YesButton");
            Assert.True(Host.QuitRequested);
            // Quitting must store the time the player left.
            Assert.NotEqual(0, PlayerPrefs.GetInt("_outUnixTime"));
        }

        [Fact]
        public void AutoBattleShowsTheServersInterstitialBetweenWavesLogsItAndGoesOn()
        {
            using GameSession game = Battle(0, g =>
            {
                Returned();
                g.Server.Interstitials.Add(new[] { "2", "1", "0" });
            });
            game.Type("send " + Game + "/AutoBattle/AutoBattleButton ToggleAutoBattle");
            WaitFor(game, Game + "/WaveBar", "/ 13");
            Assert.Contains("Ad shown: interstitial", game.Log);
            Assert.Matches("\"cmd\":\"log_interstitial\".*\"index\":\"16\"", game.Log);
            // Exactly one ad is shown, and the speed is back to 1.5 afterwards.
            Assert.Single(MobileAds.Shown);
            Assert.Equal(1.5f, Time.timeScale);
        }
    }
}
