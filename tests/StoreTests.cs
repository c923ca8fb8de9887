/*
 * Builds the credit and shop scenes by hand, then drives them with SendMessage, taps and frame
 * steps. Tests check the saved money, the host's log and opened URL, AndroidMessage.last,
 * AdManager's ad flag and what UmengLog records as events and payments. Purchases are refused
 * unless a test switches the purchase manager singleton to succeed. Offer-wall points arrive
 * through PointsEventHandler messages.
 */
using System.Linq;
using UM_GameAnalytics;
using UnityEngine;
using Xunit;

/// <summary>CreditScene and ShopScene (with GoogleIAP, GameAnalysis and PointsEventHandler) as the
/// game joins them: messages, taps and frames; billing answers come on the manager's next Update.</summary>
public class StoreTests : WorldTest {
	/// <summary>
	/// These three are set by the registration callbacks, so they hold values only after
	/// LoadCredits or LoadShop has loaded the scene.
	/// </summary>
	CreditScene credit;
	ShopScene shop;
	PointsEventHandler points;

	void LoadCredits () {
		Host.RegisterScene("CreditScene", () => {
			DataManager();
			credit = Make<CreditScene>("Credit");
			credit.music = MusicObject("Music");
			credit.btSource = Make<AudioSource>("ButtonSound");
			credit.text = Make<UITexture>("AdText");
			credit.adOne = new Texture();
			credit.adTwo = new Texture();
		});
		Host.LoadLevel("CreditScene");
		// One frame is run so the credit scene has started before messages are sent to it.
		Host.Step();
	}

	void LoadShop () {
		Host.RegisterScene("ShopScene", () => {
			DataManager();
			Make<GameAnalysis>("GameAnalysis");
			points = Make<PointsEventHandler>("PointsEventHandler");
			shop = Make<ShopScene>("Shop");
			shop.gameObject.AddComponent<GoogleIAP>();
			shop.shopAnim = new GameObject("ShopAnim");
			Anim(shop.shopAnim, "shop");
			shop.gold = new GameObject("Gold");
			shop.music = MusicObject("Music");
			shop.btSource = Make<AudioSource>("ButtonSound");
			shop.moneyUIsprite = Sprites("Money", 6);
			shop.buyButtons = Enumerable.Range(0, 5).Select(i => new GameObject("BuyButton_" + i)).ToArray();
			shop.notice = new GameObject("Notice");
			shop.notice.SetActive(false);
			shop.loadingtext = new GameObject("LoadingText");
		});
		Host.LoadLevel("ShopScene");
		Host.Run(1f);
	}

	/// <summary>The number on the shop's digit sprites (the last sprite holds the first digit).</summary>
	string Shown () {
		// Substring(1) drops each sprite's one-letter prefix and Reverse puts the last sprite
		// first; for 31200 the five enabled sprites read back as "31200", and disabled sprites
		// past the number are skipped.
		return string.Concat(shop.moneyUIsprite.Where(s => s.enabled).Reverse().Select(s => s.spriteName.Substring(1)));
	}

	[Fact]
	public void CreditRewardOpensTheStoreGivesCoinsOnceAndBackGoesToMenu () {
		LoadCredits();
		UmengLog.Clear();
		credit.SendMessage("GetReward");
		// The reward opens a store page and pays 1000 coins at once: 1200 becomes 2200.
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", Host.openedURL);
		Assert.Equal(2200, Saved().money);
		// The congratulation message shows up between 1.9 s and 2.1 s after the reward.
		Host.Run(1.9f);
		Assert.Null(AndroidMessage.last);
		Host.Run(0.2f);
		AndroidMessage message = AndroidMessage.last;
		Assert.Equal("Congratulations, you get 1000 Gold Coins!", message.message);
		Assert.Equal(new[] { "adsClick" }, UmengLog.events);

		// A second reward is still logged as adsClick, but it pays nothing and raises no new
		// message; Assert.Same proves last was not replaced.
		credit.SendMessage("GetReward");
		Host.Run(2.1f);
		Assert.Equal(2200, Saved().money);
		Assert.Same(message, AndroidMessage.last);
		Assert.Equal(new[] { "adsClick", "adsClick" }, UmengLog.events);

		credit.SendMessage("Back");
		Host.Run(0.5f);
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ShopShowsCoinsARefusedPurchaseGivesNothingAndBackMenu () {
		Save(d => d.money = 12345);
		LoadShop();
		Assert.Equal("12345", Shown());

		// With purchases refused, the coins shown, the save and the ad flag all stay as they were.
		Tap(shop.buyButtons[2]);
		Host.Run(0.1f);
		Assert.Contains("I'm sorry,purchase fail!", Host.log);
		Assert.Equal("12345", Shown());
		Assert.Equal(12345, Saved().money);
		Assert.True(AdManager.Instance.adEnabled);

		shop.SendMessage("BackMenu");
		Host.Run(0.5f);
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void APurchaseThatSucceedsAddsThePackSavesReportsAndTurnsAdsOff () {
		LoadShop();
		UmengLog.Clear();
		SA_Singleton<AndroidInAppPurchaseManager>.instance.SetPurchasesSucceed(true);
		Tap(shop.buyButtons[1]);
		Host.Run(0.1f);
		Assert.Contains("Purchased success.", Host.log);
		// The pack behind button 1 adds 30000 coins (1200 + 30000 = 31200), logs a start/end event
		// pair and one payment at 1.99, and turns ads off.
		Assert.Equal("31200", Shown());
		Assert.Equal(31200, Saved().money);
		Assert.Equal(new[] { "coin_30000/start", "coin_30000/end" }, UmengLog.events);
		Assert.Equal(new[] { "Coin30000 x1 for 1.99 (AppStore)" }, UmengLog.payments);
		Assert.False(AdManager.Instance.adEnabled);
	}

	[Fact]
	public void FreeCoinOpensTheOfferWallAndPointsBecomeTwentyCoinsEach () {
		LoadShop();
		// The notice is visible after loading, and GetFreeCoin hides it.
		Assert.True(shop.notice.activeSelf);
		shop.SendMessage("GetFreeCoin");
		Assert.False(shop.notice.activeSelf);
		Assert.Contains("ShowOfferWall.......", Host.log);

		// A query answering 0 points pays nothing.
		points.SendMessage("QueryPointsHandler", "0");
		Assert.Equal(1200, Saved().money);
		// Points pay out once the offer wall has consumed them, not on each query.
		points.SendMessage("QueryPointsHandler", "3");
		points.SendMessage("QueryPointsHandler", "3");
		Assert.Equal(1200, Saved().money);
		// A query with points asks the offer wall to spend them.
		Assert.Contains("SpendPoints......", Host.log);
		// Two queries of 3 pay 60, not 120, so a query replaces the pending points rather than
		// adding to them: 1200 + 3 × 20 = 1260.
		points.SendMessage("SpendPointsHandler", "yes");
		Assert.Equal(1260, Saved().money);
		Assert.Equal("Points Reward", AndroidMessage.last.title);
		// A second "yes" with no new query pays nothing, so the pending points are cleared after
		// one payout.
		points.SendMessage("SpendPointsHandler", "yes");
		Assert.Equal(1260, Saved().money);
	}

	[Fact]
	public void PayCoinRecordsOnlyTheFivePacksAtTheirPrices () {
		UmengLog.Clear();
		// Only the five pack sizes produce a payment; 1000, 60 and 0 record nothing.
		foreach (int coins in new[] { 10000, 30000, 50000, 100000, 300000, 1000, 60, 0 })
			GameAnalysis.PayCoin(coins);
		Assert.Equal(new[] {
			"Coin10000 x1 for 0.99 (AppStore)", "Coin30000 x1 for 1.99 (AppStore)",
			"Coin50000 x1 for 2.99 (AppStore)", "Coin100000 x1 for 4.99 (AppStore)",
			"Coin300000 x1 for 9.99 (AppStore)",
		}, UmengLog.payments);
	}
}
