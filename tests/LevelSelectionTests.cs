/*
 * Loads the level selection scene with saved keys and checks which level buttons are enabled. It
 * also checks which scene each navigation call loads about four seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests
{
    [Fact]
    public void OnlyUnlockedButtonsAreEnabledAndAChapterLoadsItsMission()
    {
        // "lv2" unlocks button 2. Buttons 1, 3 and 13 stay disabled with their second child shown,
        // and the total coins text shows the saved 70.
        Game.Load("LevelSelection", () => { PlayerPrefs.SetInt("lv2", 1); PlayerPrefs.SetInt("CashReward", 70); });
        Engine.Frame();
        LevelSelectionManager levels = LevelSelectionManager.instance;
        Assert.Equal("70", levels.TotalCoins.text);
        foreach (int i in new[] { 1, 3, 13 })
        {
            Assert.False(levels.levelbtns[i].enabled);
            Assert.True(levels.levelbtns[i].transform.GetChild(1).gameObject.activeSelf);
        }
        Assert.True(levels.levelbtns[2].enabled);
        Assert.False(levels.levelbtns[2].transform.GetChild(1).gameObject.activeSelf);

        // On Android, selecting chapter 3 stores LevelsDone as 2 and prints an interstitial call
        // before GamePlay loads.
        Application.platform = RuntimePlatform.Android;
        levels.SelectChapter(3);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsDone"));
        Assert.Contains("interstitial", Game.Printed);
        Engine.Run(4.1f);
        Assert.Equal("GamePlay", Game.Scene);
    }

    [Fact]
    public void GoBackLoadsTheShop()
    {
        // GoBack loads MainSelection within 4.1 s.
        Game.Load("LevelSelection");
        Engine.Frame();
        LevelSelectionManager.instance.GoBack();
        Engine.Run(4.1f);
        Assert.Equal("MainSelection", Game.Scene);
    }
}
