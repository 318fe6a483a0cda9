// Server jobs against the server stand-in: ranking, mail, profile and nickname, update check.
using UnityEngine;
using Xunit;

namespace GrowTower.Tests
{
    /// <summary>
    /// Each test boots a GameSession and reaches its server twice: through typed UI commands, and
    /// directly through Server.Handle with JSON commands to set up other players and mail or to
    /// read back what the server holds.
    /// </summary>
    public class ServerJobsTests
    {
        /// <summary>
        /// The top bar receives the rank, post and profile OnClick messages.
        /// </summary>
        const string TopBar = "Canvas/UIRootTopBar";

        // A second player on the same server: signs in, takes a nickname, submits a wave.
        static void OtherPlayer(GameSession game, string nick, int wave)
        {
            // A second device signs in, and the calls after it address that account as 100002, the
            // id next to the session's own 100001.
            game.Server.Handle("{\"cmd\":\"check_auth\",\"params\":{\"device_id\":\"other\"}}");
            game.Server.Handle("{\"cmd\":\"check_nickname\",\"params\":{\"ca_uid\":\"100002\",\"nickname\":\"" + nick + "\"}}");
            // The wave is sent as a string, like every param here.
            game.Server.Handle("{\"cmd\":\"rank_set_wave\",\"params\":{\"ca_uid\":\"100002\",\"score\":\"" + wave + "\"}}");
        }

        static string Mail(GameSession game, int iid, int qty)
        {
            // Mails the session's own player (100001) one item id and quantity, and returns the
            // server's raw reply.
            return game.Server.Handle("{\"cmd\":\"message_send\",\"params\":{\"ca_uid\":\"100001\",\"iid\":\"" + iid + "\",\"qty\":\"" + qty + "\"}}");
        }

        [Fact]
        public void RankPopupListsWorldTopAndMyRangeInOrder()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8");
            OtherPlayer(game, "Alice", 5);
            // The world list is sorted by wave: Alice at wave 5 is first, and the session's guest
            // at wave 1 is second.
            string world = game.Type("send " + TopBar + " OnClickRank", "wait 1", "show RankPopup/_scrollRt");
            Assert.Matches("Rank_0\\s+_txtRank \"1\"\\s+_txtNick \"Alice\"\\s+_txtWave \"WAVE 5\"", world);
            // Only the player's own row carries _goArrowIcon.
            Assert.Matches("Rank_1\\s+_txtRank \"2\"\\s+_txtNick \"Guest100001\"\\s+_txtWave \"WAVE 1\"\\s+_goArrowIcon", world);
            // My-rank view shows the same rank 2 and offers _btnGetWorldRank to go back.
            string mine = game.Type("send RankPopup OnClickGetMyRank", "wait 1", "show RankPopup");
            Assert.Matches("_txtRank \"2\"\\s+_txtNick \"Guest100001\"", mine);
            Assert.Contains("_btnGetWorldRank", mine);
        }

        [Fact]
        public void MailIsReceivedIntoCurrencyAndDroppedByTheServer()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8");
            // The mailed 50 sits next to a 1,000-gold mail already waiting, so the post lists both
            // and the top bar count reads 2.
            Mail(game, 2, 50);
            string post = game.Type("send " + TopBar + " OnClickPost", "wait 1", "show UIPostPopup(Clone)");
            Assert.Contains("_txtCnt \"1,000\"", post);
            Assert.Contains("_txtCnt \"50\"", post);
            Assert.Contains("Count \"2\"", game.Show(TopBar));
            // Two receive taps with waits take both mails into gold 1,000 and jewels 50 out of a
            // 1,000 cap.
            game.Type("tap PostCell(Clone)/_btnSend", "wait 1", "tap PostCell(Clone)/_btnSend", "wait 2");
            string shown = game.Show("Canvas/UIShowCurrency");
            Assert.Contains("_myGoldText \"1,000\"", shown);
            Assert.Contains("_myJewelText \"50/1,000\"", shown);
            // The server drops mail once it has been received, so message_get counts 0.
            Assert.Contains("\"count\":\"0\"", game.Server.Handle("{\"cmd\":\"message_get\",\"params\":{\"ca_uid\":\"100001\"}}"));
            Assert.Contains("_txtDesc \"Updated to version 1.7.83\"", game.Type("tap UIPostPopup(Clone)/_btnNoti", "show UIServerNotiPopup(Clone)"));
        }

        [Fact]
        public void MailBeyondFullStorageIsRefusedAndKept()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8");
            // Two wood mails, 1000 and then 10, are sent next to the mail already waiting.
            Mail(game, 1, 1000);
            Mail(game, 1, 10);
            // After two receive taps one cell still has _btnSend. A third tap is refused with
            // "Storage is full", and the wood stays at 1000.
            game.Type("send " + TopBar + " OnClickPost", "wait 1", "tap PostCell(Clone)/_btnSend", "wait 1", "tap PostCell(Clone)/_btnSend", "wait 1");
            Assert.Contains("_btnSend", game.Show("UIPostPopup(Clone)"));
            Assert.Contains("_txtDesc \"Storage is full", game.Type("tap PostCell(Clone)/_btnSend", "show UISimpleAlert(Clone)"));
            Assert.Equal(1000, UserData._myWood);
            // The refused mail stays on the server, so message_get counts 1.
            Assert.Contains("\"count\":\"1\"", game.Server.Handle("{\"cmd\":\"message_get\",\"params\":{\"ca_uid\":\"100001\"}}"));
        }

        [Fact]
        public void NicknameTakenIsRefusedAndAFreeOneIsSaved()
        {
            using GameSession game = new GameSession();
            game.Type("wait 8");
            OtherPlayer(game, "Alice", 1);
            Assert.Contains("_nicknameText \"Guest100001\"", game.Type("send " + TopBar + " OnClicMyProfileBtn", "show ProfilePopup"));
            // Confirming with the name field left empty shows no _loadingObj.
            game.Type("tap ProfilePopup/_changeNickBtn", "tap NickEditPopup/_btnConfirm");
            Assert.DoesNotContain("_loadingObj", game.Show("NickEditPopup"));
            // "Alice" is already taken by the other player, so the warning shows and the nickname
            // stays Guest100001.
            string refused = game.Type("type NickEditPopup/_ifNick Alice", "tap NickEditPopup/_btnConfirm", "wait 0.5", "show NickEditPopup");
            Assert.Contains("_warningTextObj", refused);
            Assert.Equal("Guest100001", UserData._nickName);
            // A free name is shown on both the profile and the currency bar, and saved in the
            // _nickName pref.
            game.Type("type NickEditPopup/_ifNick Bob", "tap NickEditPopup/_btnConfirm", "wait 1");
            Assert.Contains("_nicknameText \"Bob\"", game.Show("ProfilePopup"));
            Assert.Contains("_nickNameText \"Bob\"", game.Show("Canvas/UIShowCurrency"));
            Assert.Equal("Bob", PlayerPrefs.GetString("_nickName"));
        }

        [Fact]
        public void NewerServerVersionHoldsTheUpdatePanelAndOpensTheStore()
        {
            using GameSession game = new GameSession();
            // A server version newer than the game's holds boot at the update panel, so no lobby
            // root is set.
            game.Server.Version = "1.7.84";
            Assert.Contains("NewUpdatePanel", game.Type("wait 3", "show UIPopupCheckUpdate"));
            Assert.Null(GameSceneClass._gLobbyUiRoot);
            game.Type("send UIPopupCheckUpdate goToStore");
            // goToStore records the store address in Host.OpenedUrls.
            Assert.Contains("market://details?id=com.dorteria.GrowTower", Host.OpenedUrls);
        }

        [Fact]
        public void OlderServerVersionGoesOnToTheLobby()
        {
            using GameSession game = new GameSession();
            // A server version older than the game's lets boot go on, so the lobby root is set
            // after 3 seconds.
            game.Server.Version = "1.7.82";
            game.Type("wait 3");
            Assert.NotNull(GameSceneClass._gLobbyUiRoot);
        }
    }
}
