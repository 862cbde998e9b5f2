/*
 * Loads the Splash or Menu scene, drives the menu handlers directly and checks the results. It
 * reads scene changes against their delays, printed ad and store lines, shown buttons and saved
 * keys, with the platform and the store's paid answer switched per case.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashLoadsMenuAfterSixSeconds()
    {
        // Splash is still active at 5.9 s, has printed its analytics start line, and has become
        // Menu by 6.1 s.
        Game.Load("Splash");
        Engine.Run(5.9f);
        Assert.Equal("Splash", Game.Scene);
        Assert.Contains("GameAnalytics: Start Splash", Game.Printed);
        Engine.Run(0.2f);
        Assert.Equal("Menu", Game.Scene);
    }

    [Fact]
    public void MenuShowsCoinsAndBannerAndPlayLoadsShopAfterItsDialog()
    {
        // The saved 1234 coins show, a banner line is printed, and the remove-ads button is there
        // while the key is unset.
        Game.Load("Menu", () => PlayerPrefs.SetInt("CashReward", 1234));
        Engine.Frame();
        Assert.Equal("1234", Scenes.Find("TotalCoins").GetComponent<Text>().text);
        Assert.Contains("banner", Game.Printed);
        Assert.True(Game.Shown("RemoveAdsButton"));

        // On the default platform, Play shows the loading dialog without an interstitial.
        // MainSelection loads between 3.9 s and 4.1 s.
        MainMenu.Instance.PlayButton();
        Assert.True(Game.Shown("LoadingDailog"));
        Assert.DoesNotContain("interstitial", Game.Printed);
        Engine.Run(3.9f);
        Assert.Equal("Menu", Game.Scene);
        Engine.Run(0.2f);
        Assert.Equal("MainSelection", Game.Scene);
    }

    [Fact]
    public void InterstitialOnMobileOnlyWhileAdsAreNotRemoved()
    {
        Game.Load("Menu");
        // On Android with ads not removed, Play prints an interstitial call.
        Application.platform = RuntimePlatform.Android;
        Engine.Frame();
        MainMenu.Instance.PlayButton();
        Assert.Contains("interstitial", Game.Printed);

        // With the removed-ads key saved before load, the button is hidden and Play prints no ad
        // call on iPhone.
        Game.Load("Menu", () => PlayerPrefs.SetInt("jetman.police.simulator_rds", 1));
        Application.platform = RuntimePlatform.IPhonePlayer;
        Engine.Frame();
        Assert.False(Game.Shown("RemoveAdsButton"));
        MainMenu.Instance.PlayButton();
        Assert.DoesNotContain("ConsoliAds", Game.Printed);
    }

    [Fact]
    public void StoreLinksOpenTheirPagesAndYesQuits()
    {
        Game.Load("Menu");
        Engine.Frame();
        // The two store links print their OpenURL lines, and yes prints Application.Quit.
        MainMenu.Instance.MoreGamesButton();
        MainMenu.Instance.RateUsButton();
        MainMenu.Instance.yes();
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=", Game.Printed);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", Game.Printed);
        Assert.Contains("Application.Quit", Game.Printed);
    }

    [Fact]
    public void RemovingAdsChangesNothingUnpaidAndHidesTheButtonWhenPaid()
    {
        Game.Load("Menu");
        Engine.Frame();
        // While the store answers unpaid, the key stays 0 and the button stays. Once paid, the key
        // becomes 1 and the button is hidden.
        MainMenu.Instance.RemoveAdsButton();
        Assert.Equal(0, PlayerPrefs.GetInt("jetman.police.simulator_rds"));
        Assert.True(Game.Shown("RemoveAdsButton"));

        AppStore.answersPaid = true;
        MainMenu.Instance.RemoveAdsButton();
        Assert.Equal(1, PlayerPrefs.GetInt("jetman.police.simulator_rds"));
        Assert.False(Game.Shown("RemoveAdsButton"));
    }
}
