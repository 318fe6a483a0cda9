// The wave battle: the lobby's Battle button to a win or a loss, and the rules it rests on.
using System;
using UnityEngine;
using Xunit;

namespace GrowTower.Tests
{
    /// <summary>
    /// Battle and WaitFor are internal so that BattleControlTests can use them too.
    /// </summary>
    public class BattleTests
    {
        const string Game = "Canvas/UIRootGame";

        // The Battle button tapped on a new game, or on a save left at that wave.
        internal static GameSession Battle(int wave = 0, Action<GameSession> save = null)
        {
            GameSession game = new GameSession();
            // Eight seconds take a new game to the lobby.
            game.Type("wait 8");
            if (wave > 0 || save != null)
            {
                if (wave > 0)
                {
                    // The current and best wave are set together and saved through PlayerPrefEx,
                    // so the restarted game starts at that wave.
                    UserData._myWaveData.idx = UserData._myWaveData._myBestWaveIdx = wave;
                    PlayerPrefEx.setClass("_myWaveData", UserData._myWaveData);
                }
                // Runs after the wave is written and before Restart, so whatever it saves is
                // loaded by the game the test plays.
                save?.Invoke(game);
                game.Restart();
                game.Type("wait 8");
            }
            game.Type("tap Canvas/UIRootLobby/Battle");
            return game;
        }

        // Waits a second at a time (at most seconds) until show PATH prints text.
        internal static string WaitFor(GameSession game, string path, string text, int seconds = 90)
        {
            string shown = "";
            // Stops at the first output containing the text, or after the given number of seconds;
            // with 0 seconds nothing is shown, so the assertion fails unless the text is empty.
            for (int i = 0; i < seconds && !shown.Contains(text); i++)
            {
                game.Type("wait 1");
                shown = game.Show(path);
            }
            // Asserting here makes a timeout fail with the last output in the message.
            Assert.Contains(text, shown);
            return shown;
        }

        static CONCharacter Monster(GameSession game)
        {
            // One second gives the wave time to spawn a goblin before the search.
            game.Type("wait 1");
            return UnityEngine.Object.FindObjectOfType<CONGoblin>();
        }

        static BaseHitData Hit(float power)
        {
            return new BaseHitData { _attackPower = new sAttackPower(power, 0f), _hitMaxCount = 9 };
        }

        [Fact]
        public void BattleButtonPlaysWaveOneToAWinWhoseRewardIsShownAndSaved()
        {
            using GameSession game = Battle();
            // Wave one wins for 50 gold, then the restart proves the wave index, gold, wood and
            // jewels were saved, not only shown.
            Assert.Contains("_waveNumText \"WAVE 1\"", game.Show(Game + "/WaveBar"));
            string result = WaitFor(game, Game + "/Result", "VICTORY");
            Assert.Contains("_stageText \"NEXT WAVE 2\"", result);
            Assert.Contains("_goldText \"50\"", result);
            Assert.Contains("_myRemainMonText \"몬스터 : 10 / 10\"", game.Show(Game + "/WaveBar"));
            WaitFor(game, "Canvas/UIRootLobby/NowWave", "WAVE 2", 5);
            Assert.Contains("_myGoldText \"50\"", game.Show("Canvas/UIShowCurrency"));
            game.Restart();
            Assert.Equal(2, UserData._myWaveData.idx);
            Assert.Equal(50, UserData._myRealGold);
            Assert.Equal(10, UserData._myWood);
            Assert.Equal(10, UserData._myJewel);
        }

        [Fact]
        public void GateAtZeroHpLosesTheWaveKeepsItsIndexAndPaysTheDefeatGold()
        {
            using GameSession game = Battle(30);
            // At wave 30 the gate falls within 60 seconds; the defeat still pays 300 gold and
            // leaves the index at 30.
            string result = WaitFor(game, Game + "/Result", "DEFEAT", 60);
            Assert.Contains("_goldText \"300\"", result);
            Assert.Equal(0f, GamePlayData._castleCurHp);
            Assert.Equal(1, UserData._myAutoBalData.lossCount);
            game.Restart();
            Assert.Equal(30, UserData._myWaveData.idx);
            Assert.Equal(300, UserData._myRealGold);
        }

        [Fact]
        public void HitTakesItsPowerOffTheHpAndAFatalHitKillsAndCountsTheMonster()
        {
            using GameSession game = Battle();
            CONCharacter mon = Monster(game);
            float hp = mon._myCurHP;
            // beHit gives false for a hit that leaves the monster alive and true for a fatal one;
            // the HP drops by exactly the power, to three decimals.
            Assert.False(mon.beHit(null, Hit(10f)));
            Assert.Equal(hp - 10f, mon._myCurHP, 3);
            Assert.True(mon.beHit(null, Hit(1000f)));
            Assert.Equal(eCharacterStatus.DeathAway, mon.getStatus());
            Assert.False(mon._beHitColliderObj.activeSelf);
            // Four seconds later the dead monster is inactive and counted once as a kill.
            game.Type("wait 4");
            Assert.False(mon.gameObject.activeSelf);
            Assert.Equal(1, MGGameStatistics._instance.checkKillMonster());
        }

        [Fact]
        public void WaveClearGoldIsWaveTimesWinGoldDoubledEveryFifthWaveAndTheResultShowsEveryChest()
        {
            using GameSession game = Battle(5);
            game.Type("wait 1");
            for (int i = 0; i < 8; i++)
            {
                UserItemData._waveGetItem.Add(new Item { _iNo = DBLoader.GetBossBoxData(0).BoxNo1 });
            }
            // Ends the wave as a win: wave 5 pays 5 × 50 = 250, doubled on a fifth wave to 500.
            GameSceneClass._gMGGame._gStageManager.defeatMessage(eTeam.Team2);
            Assert.Equal(5 * 50 * 2, UserData._myRealGold);
            Assert.Equal(10, UserData._myWood);
            // Eight items were added, so the result is expected to list a box entry numbered 7.
            Assert.Contains("_boxList7", WaitFor(game, Game + "/Result", "NEXT WAVE 6", 5));
            Assert.Equal(6, UserData._myWaveData.idx);
        }

        [Fact]
        public void CollisionPassHitsOnlyTheOtherTeamsBoxesThatOverlap()
        {
            using GameSession game = Battle();
            CONCharacter mon = Monster(game);
            float hp = mon._myCurHP;
            Vector3 at = mon.getCenter();
            // Three boxes: team 1 five units to the right, team 2 on the monster, team 1 on the
            // monster; only one hit of 7 may land.
            foreach (var shot in new[] { (at + Vector3.right * 5f, eTeam.Team1), (at, eTeam.Team2), (at, eTeam.Team1) })
            {
                CONEntity box = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, shot.Item1);
                ((CONWAatk)box).shootWide(shot.Item1, shot.Item2, Hit(7f), ePrefabs.None, Vector2.zero, Vector2.one, 0.3f);
            }
            // A tenth of a second lets the collision pass run once the boxes are placed.
            game.Type("wait 0.1");
            Assert.Equal(hp - 7f, mon._myCurHP, 3);
        }
    }
}
