/*
 * Loads the MainSelection shop and drives its handlers to browse three jetpacks, buy with coins or
 * through the store, and move on. Each step is checked by which buttons, labels and panels are
 * shown after a frame, and by the coin and ownership keys saved.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// One frame after load lets the shop wake before its instance is used.
    /// </summary>
    static CarSelection Shop(Action setup = null)
    {
        Game.Load("MainSelection", setup);
        Engine.Frame();
        return CarSelection.instance;
    }

    /// <summary>
    /// Coins are read straight from the saved CashReward key.
    /// </summary>
    static int Coins { get { return PlayerPrefs.GetInt("CashReward"); } }

    [Fact]
    public void BrowsingStopsAtBothEndsAndTheButtonsFollowTheJetpack()
    {
        CarSelection shop = Shop();
        // Counter stops at 0 on the left and at 2 on the right. The first jetpack is owned,
        // showing next with no buy or lock, while the second shows price 5000 with buy and lock.
        // Two more steps right give JetPack3 at 10000.
        shop.CounterLeft();
        Assert.Equal(0, shop.Counter);
        Engine.Frame();
        Assert.True(Game.Shown("JetPack1") && Game.Shown("btnNext"));
        Assert.False(Game.Shown("btnBuy") || Game.Shown("locked"));

        shop.CounterRight();
        Engine.Frame();
        Assert.Equal("5000", Scenes.Find("car_rates").GetComponent<Text>().text);
        Assert.True(Game.Shown("JetPack2") && Game.Shown("btnBuy") && Game.Shown("locked"));
        Assert.False(Game.Shown("JetPack1") || Game.Shown("btnNext"));

        shop.CounterRight();
        shop.CounterRight();
        Engine.Frame();
        Assert.Equal(2, shop.Counter);
        Assert.Equal("10000", Scenes.Find("car_rates").GetComponent<Text>().text);
        Assert.True(Game.Shown("JetPack3"));
    }

    [Theory]
    [InlineData("jetPack3")]
    [InlineData("jetman.police.simulator_jetpack3")]
    public void AJetpackShowsOwnedUnderEitherKey(string key)
    {
        // Either saved key marks the third jetpack owned. Setting Counter directly and running a
        // frame is enough for the buttons to follow.
        CarSelection shop = Shop(() => PlayerPrefs.SetInt(key, 1));
        shop.Counter = 2;
        Engine.Frame();
        Assert.True(Game.Shown("btnNext"));
        Assert.False(Game.Shown("btnBuy") || Game.Shown("locked"));
    }

    [Fact]
    public void CoinsBuyAJetpackOnceAndThePanelClosesTwoSecondsLater()
    {
        // 6000 - 5000 leaves 1000 and saves jetPack2. The success panel closes between 1.9 s and
        // 2.1 s, and a second buy charges nothing.
        CarSelection shop = Shop(() => PlayerPrefs.SetInt("CashReward", 6000));
        shop.CounterRight();
        shop.btn_buy();
        Assert.Equal(1000, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("jetPack2"));
        Assert.True(Game.Shown("purchasesccessfully"));
        Engine.Run(1.9f);
        Assert.True(Game.Shown("buyPanel"));
        Engine.Run(0.2f);
        Assert.False(Game.Shown("buyPanel") || Game.Shown("purchasesccessfully"));
        Assert.True(Game.Shown("btnNext"));

        shop.btn_buy();
        Assert.Equal(1000, Coins);
    }

    [Fact]
    public void TooFewCoinsBuyNothingAndThePanelStaysOpen()
    {
        // 4000 is below the 5000 price, so nothing is bought. The message clears by 2.1 s with the
        // buy panel still open until cancel.
        CarSelection shop = Shop(() => PlayerPrefs.SetInt("CashReward", 4000));
        shop.CounterRight();
        shop.btn_buy();
        Assert.Equal(4000, Coins);
        Assert.True(Game.Shown("unAableToPurchase"));
        Engine.Run(2.1f);
        Assert.False(Game.Shown("unAableToPurchase"));
        Assert.True(Game.Shown("buyPanel") && Game.Shown("btnBuy"));
        Assert.Equal(0, PlayerPrefs.GetInt("jetPack2"));

        shop.cancel_buy();
        Assert.False(Game.Shown("buyPanel"));
    }

    [Fact]
    public void MoneyBuysNothingUnpaidAndTheJetpackWhenPaid()
    {
        CarSelection shop = Shop();
        shop.CounterRight();
        // Unpaid, the money buy leaves the buy button. Paid, after one more step right, only the
        // store key of jetpack 3 is saved, not that of jetpack 2.
        shop.buy_with_money();
        Engine.Frame();
        Assert.True(Game.Shown("btnBuy"));

        AppStore.answersPaid = true;
        shop.CounterRight();
        shop.buy_with_money();
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("jetman.police.simulator_jetpack3"));
        Assert.Equal(0, PlayerPrefs.GetInt("jetman.police.simulator_jetpack2"));
        Assert.True(Game.Shown("btnNext"));
        Assert.False(Game.Shown("btnBuy"));
    }

    [Theory]
    [InlineData("next", "LevelSelection")]
    [InlineData("back", "Menu")]
    public void NavigationLoadsAfterTheDialog(string handler, string scene)
    {
        CarSelection shop = Shop();
        Application.platform = RuntimePlatform.Android;
        // The handler is called by name through reflection. On Android only next prints an
        // interstitial, and both load their scene between 3.9 s and 4.1 s.
        typeof(CarSelection).GetMethod(handler).Invoke(shop, null);
        Assert.True(Game.Shown("LoadingDailog"));
        Assert.Equal(handler == "next", Game.Printed.Contains("interstitial"));
        Engine.Run(3.9f);
        Assert.Equal("MainSelection", Game.Scene);
        Engine.Run(0.2f);
        Assert.Equal(scene, Game.Scene);
    }
}
