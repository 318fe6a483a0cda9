// Shop, skins and rewards: billing answers unpaid, ad offers, skin shop, ad rewards, rate us, first and timed rewards.
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace GrowTower.Tests
{
    public class ShopTests
    {
        const string Shop = "Canvas/UIRootLobby/MainFrame/ShopBoard";
        /// <summary>
        /// GoodsCell(Clone) is the real-money gold_2 product.
        /// PaidPurchaseRefusedByTheServerCheckGrantsNothing marks that same product paid.
        /// </summary>
        const string Gold2 = Shop + "/Goods/content/GoodsCell(Clone)";
        const string AdOffer = Shop + "/Battle/content/BattleCell(Clone)#3";
        const string Confirm = "Canvas/UIRootLobby/ShopPopup";
        const string Skins = "Canvas/UIRootTopBar/SkinShop";
        const string Skin2 = Skins + "/List/content/Cell(Clone)#2";
        const string RateUs = "Canvas/UIRootTopBar/RateUsPopup";
        const string Ship = "Canvas/UIRootTopBar/ShipRewardPopup";
        const string FirstReward = "Canvas/UIRootLobby/FirstRewardPopup";

        static GameSession Start()
        {
            // Waiting 8 seconds brings a fresh save through startup to the lobby. Every test here
            // starts from that point.
            GameSession game = new GameSession();
            game.Type("wait 8");
            return game;
        }

        [Fact]
        public void RealMoneyBuyIsRefusedUnpaidAndAnAdOfferGrantsItsProduct()
        {
            using GameSession game = Start();
            game.Type("tap " + Gold2 + "/_btnBuy");
            Assert.Contains("_txtPrice \"$0.99\"", game.Show(Confirm));
            // The billing answer is unpaid, so the confirm ends in the failure alert and gold
            // stays 0.
            game.Type("tap " + Confirm + "/BuyButton", "wait 1");
            Assert.Contains("\"The purchase failed.\"", game.Show("UISimpleAlert(Clone)"));
            Assert.Equal(0, UserData._myRealGold);
            // Tab 1 lists the battle offers. An ad offer is granted right after the ad, raising
            // the counter to 1/10 and _speed2Cnt by 10.
            game.Type("send " + Shop + " OnClickTab 1", "tap " + AdOffer + "/_btnBuy", "wait 1");
            Assert.Contains("_txtAdCnt \"(1/10)\"", game.Show(AdOffer));
            Assert.Equal(10, UserData._speed2Cnt);
        }

        [Fact]
        public void SkinIsRefusedWithoutGoldThenChargedOwnedAndEquipped()
        {
            using GameSession game = Start();
            // The first try at skin 1001 is refused because gold is still 0. The skin stays
            // unowned and its price shows 1000.
            game.Type("send " + Skins + " SetActive 1", "send " + Skins + " OnClickSkin 0", "tap " + Skin2 + "/Buy");
            Assert.Equal(0, UserSkinData.GetUpgradeCnt(1001));
            Assert.Contains("_txtPrice \"1000\"", game.Show(Skin2));
            // Closing FirstRewardPopup credits 1000 gold, exactly the price, so the second Buy
            // succeeds and _btnEq equips it.
            game.Type("tap " + FirstReward + "/Close", "send " + Skins + " OnClickSkin 0", "tap " + Skin2 + "/Buy", "tap " + Skin2 + "/_btnEq");
            Assert.Equal(0, UserData._myRealGold);
            Assert.Contains("_lobbyTxtNameList0 \"Golden Castle\"", game.Show(Skins));
            game.Restart();
            // The restart proves ownership, equipping in slot 0 and the spent gold (1000 - 1000 =
            // 0) were all saved.
            Assert.Equal(1, UserSkinData.GetUpgradeCnt(1001));
            Assert.Equal(1001, UserSkinData._eqDataList[0]);
            Assert.Equal(0, UserData._myRealGold);
        }

        [Fact]
        public void EverySecondPlayTheLobbyOffersGoldForAnAd()
        {
            using GameSession game = Start();
            // playCount 2 is saved and the game restarted. That start counts as a second play, so
            // the lobby's AdsPopup offers 100 gold.
            UserData._myAutoBalData.playCount = 2;
            UserData.SaveAllData();
            game.Restart();
            game.Type("wait 8");
            Assert.Contains("goldText \"100\"", game.Show("Canvas/UIRootLobby/AdsPopup"));
            string log = game.Type("tap Canvas/UIRootLobby/AdsPopup/Reward", "wait 1");
            // The reward request logged after the ad carries index 3.
            Assert.Contains("\"index\":\"3\"", log);
            Assert.Equal(100, UserData._myRealGold);
            Assert.Contains("not active", game.Show("Canvas/UIRootLobby/AdsPopup"));
        }

        [Fact]
        public void RateUsOpensTheStoreAboveThreeStarsElseTheMail()
        {
            using GameSession game = Start();
            // Four stars sends the player to the store page. Three stars sends mail and never the
            // store, so the cut is above three.
            string high = game.Type("send " + RateUs + " SetActive 1", "tap " + RateUs + "/Star4", "tap " + RateUs + "/OK");
            Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.dorteria.GrowTower", high);
            string low = game.Type("send " + RateUs + " SetActive 1", "tap " + RateUs + "/Star3", "tap " + RateUs + "/OK");
            Assert.Contains("OpenURL mailto:", low);
            Assert.DoesNotContain("play.google.com", low);
        }

        [Fact]
        public void FirstRewardCreditsOnceAndTheShipPaysTwiceWithTheAd()
        {
            using GameSession game = Start();
            Assert.Contains("_goldRewardText \"1000\"", game.Show(FirstReward));
            game.Type("tap " + FirstReward + "/Close");
            // Closing the first reward opens NotifyPopup.
            Assert.DoesNotContain("not active", game.Show("Canvas/UIRootLobby/NotifyPopup"));
            game.Type("send " + Ship + " SetActive 1", "send " + Ship + " OnClickShipNormal", "wait 1");
            string log = game.Type("send " + Ship + " SetActive 1", "send " + Ship + " OnClickShipAds", "wait 1");
            // The ad claim logs a reward request with index 10.
            Assert.Contains("\"index\":\"10\"", log);
            // The sums read as a base of 100, plus 10 from the normal claim, plus 20 from the ad
            // claim, which pays twice the normal claim.
            Assert.Equal(100 + 10 + 20, UserData._myWood);
            Assert.Equal(100 + 10 + 20, UserData._myJewel);
            game.Restart();
            game.Type("wait 8");
            // After the restart the first reward does not appear again, and its 1000 gold was
            // credited only once.
            Assert.Contains("not active", game.Show(FirstReward));
            Assert.Equal(1000, UserData._myRealGold);
        }

        [Fact]
        public void AdOfferStopsAtTenUntilTheNextDay()
        {
            using GameSession game = Start();
            game.Type("send " + Shop + " OnClickTab 1");
            // Eleven taps against a limit of ten. The eleventh is refused, so _speed2Cnt stops at
            // 10 × 10 = 100.
            for (int i = 0; i < 11; i++)
            {
                game.Type("tap " + AdOffer + "/_btnBuy", "wait 0.1");
            }
            Assert.Contains("(10/10)", game.Show(AdOffer));
            Assert.Equal(100, UserData._speed2Cnt);
            // Moving the saved push time back 1.5 days (as a DateTime binary string) makes the
            // restart a new day. The counter resets, so one ad shows 1/10 and gives 110.
            PlayerPrefEx.setString("_LocalPushOldTime", DateTime.Now.AddDays(-1.5).ToBinary().ToString());
            game.Restart();
            game.Type("wait 8", "send " + Shop + " OnClickTab 1", "tap " + AdOffer + "/_btnBuy", "wait 0.1");
            Assert.Contains("(1/10)", game.Show(AdOffer));
            Assert.Equal(110, UserData._speed2Cnt);
        }

        [Fact]
        public void PaidPurchaseRefusedByTheServerCheckGrantsNothing()
        {
            using GameSession game = Start();
            // gold_2 is marked paid, so the store completes it. The server's game_buy_product
            // check refuses it, and neither gold nor _payCount changes.
            StandInStore.SetPaid("gold_2");
            string log = game.Type("tap " + Gold2 + "/_btnBuy", "tap " + Confirm + "/BuyButton", "wait 1");
            Assert.Contains("\"cmd\":\"game_buy_product\"", log);
            Assert.Equal(0, UserData._myRealGold);
            Assert.Equal(0, UserData._payCount);
            Assert.Contains("not active", game.Show("Canvas/UIRootLobby/PurchasedPopup"));
        }

        [Fact]
        public void SkinsBoughtWithResourcesOrAdsAreChargedAndOwned()
        {
            using GameSession game = Start();
            // Skin index 2 costs resources. Wood and jewel both drop to 0, so its price equals
            // what the first reward left, and skin 3001 is owned.
            game.Type("tap " + FirstReward + "/Close", "send " + Skins + " SetActive 1", "send " + Skins + " OnClickSkin 2", "tap " + Skin2 + "/Buy");
            Assert.Equal(0, UserData._myWood);
            Assert.Equal(0, UserData._myJewel);
            Assert.Equal(1, UserSkinData.GetUpgradeCnt(3001));
            game.Type("send " + Skins + " OnClickSkin 1");
            // Skin index 1 needs three ad views. It stays unowned before each of the three Buy
            // taps and is owned only after the third.
            for (int ad = 3; ad > 0; ad--)
            {
                Assert.Equal(0, UserSkinData.GetUpgradeCnt(2001));
                game.Type("tap " + Skin2 + "/Buy", "wait 0.5");
            }
            Assert.Equal(1, UserSkinData.GetUpgradeCnt(2001));
        }
    }
}
