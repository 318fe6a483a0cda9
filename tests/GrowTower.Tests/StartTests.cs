// The start: title, handshake with the server stand-in, loading, lobby top bar; quitting saves.
using UnityEngine;
using Xunit;

namespace GrowTower.Tests
{
    public class StartTests
    {
        const string Currency = "Canvas/UIShowCurrency";

        [Fact]
        public void StartReachesLobbyWithStartingCurrencyAfterTheStartupSequence()
        {
            using GameSession game = new GameSession();
            // Both dumps are joined into one string, so each Contains below may match in either.
            string shown = game.Type("wait 8", "show " + Currency, "show MGScene");
            Assert.Contains("_myGoldText \"0\"", shown);
            Assert.Contains("_myWoodText \"0/1,000\"", shown);
            Assert.Contains("_myJewelText \"0/1,000\"", shown);
            Assert.Contains("_myEnhanceStoneText \"0\"", shown);
            // The nickname and the server's welcome notice show that the startup replies reached
            // the lobby.
            Assert.Contains("_nickNameText \"Guest100001\"", shown);
            Assert.Contains("_txtDesc \"Welcome to Grow Tower!\"", shown);
            Assert.Contains("UIPolicyPopup(Clone)", shown);
            int at = 0;
            // Each IndexOf starts where the previous reply was found, so the replies must be
            // logged in this order. A missing one yields -1 and fails the check.
            foreach (string reply in new[] { "check_auth_Res", "check_Policy_Res", "rank_set_wave_Res", "check_Noti_Res", "Message_Get_Res" })
            {
                at = game.Log.IndexOf("Rev : Protocol_" + reply, at);
                Assert.True(at > 0, reply);
            }
            Assert.NotNull(GameSceneClass._gUIPostPopup);
            Assert.NotNull(GameSceneClass._gUIRankPopup);
            // No ERROR may be logged before the lobby's Awake, meaning startup finished without
            // failures.
            Assert.DoesNotContain("ERROR", game.Log.Substring(0, game.Log.IndexOf("UIRootLobby Awake")));
        }

        [Fact]
        public void QuitSavesAndTheSameSaveFolderStartsWithTheSameValues()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8");
            // Values are changed only in memory, so only the quit save can carry them across the
            // restart.
            UserData._myRealGold = 1234;
            UserData._myWood = 56;
            UserData._myJewel = 7;
            UserData._myRealEnhanceStone = 89;
            game.Type("quit");
            game.Restart();
            string shown = game.Type("wait 8", "show " + Currency);
            // Labels use thousands separators (1,234), and wood and jewel show the 1,000 cap.
            Assert.Contains("_myGoldText \"1,234\"", shown);
            Assert.Contains("_myWoodText \"56/1,000\"", shown);
            Assert.Contains("_myJewelText \"7/1,000\"", shown);
            Assert.Contains("_myEnhanceStoneText \"89\"", shown);
        }

        [Fact]
        public void FailedAuthShowsTheNetConnectPopup()
        {
            using GameSession game = new GameSession();
            game.Type("wait 0.5");
            // check_auth is made to fail only after the first start has begun. The restart then
            // repeats authentication against the failing server.
            game.Server.Fail.Add("check_auth");
            game.Restart();
            // the title's canvas holds it until MainScene replaces the title a few frames later
            Assert.Contains("ErrorCode \"Error Code : 0\"", game.Type("wait 0.05", "show NetConnectPopup"));
            game.Type("tap NetConnectPopup/CloseButton");
            // The close button hides the popup object held by the root UI.
            Assert.False(GameSceneClass._gUiRoot.netConnectPopupObj.gameObject.activeSelf);
        }
    }
}
