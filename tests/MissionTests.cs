/*
 * Drives the GamePlay scene through its game manager by calling level handlers by hand. Each case
 * starts from Mission, which saves the level and marks the intro as seen, unless the intro itself
 * is under check. Effects are read at set times: objectives shown, panels, slider values, animator
 * bools, saved coins and unlock keys. Delays are checked from both sides, with one run just short
 * and one just past.
 */
using UnityEngine;
using Xunit;

public class MissionTests
{
    /// <summary>GamePlay with the intro seen before, at the level LevelsDone picks.</summary>
    public static GameManager Mission(int levelsDone)
    {
        // With IntroAnimation saved as 1 the intro is skipped, and the GameManager is up after
        // load and one more frame.
        Game.Load("GamePlay", () => { PlayerPrefs.SetInt("LevelsDone", levelsDone); PlayerPrefs.SetInt("IntroAnimation", 1); });
        Engine.Frame();
        return GameManager.instance;
    }

    /// <summary>
    /// An objective counts as open when its GameObject is active.
    /// </summary>
    static bool Objective(GameManager manager, int index) { return manager.levelObjectives[index].activeSelf; }

    [Fact]
    public void TheIntroPlaysTheFirstTimeOnlyThenHandsOver()
    {
        // Without the intro key, the intro plays in full. Scene 2 replaces scene 1 by 4.1 s, and
        // the GameManager appears between 14.9 s and 15.1 s.
        Game.Load("GamePlay");
        Assert.False(Game.Shown("GameManager"));
        Assert.True(Game.Shown("IntroScene1"));
        Engine.Run(4.1f);
        Assert.True(Game.Shown("IntroScene2") && !Game.Shown("IntroScene1"));
        Engine.Run(10.8f);
        Assert.False(Game.Shown("GameManager"));
        Engine.Run(0.2f);
        Assert.True(Game.Shown("GameManager") && Game.Shown("MainCamera"));
        Assert.False(Game.Shown("IntroScenes") || Game.Shown("IntroCanvas"));
        Assert.True(Scenes.Find("Canvas").GetComponent<GameUI>().enabled);

        Mission(0);
        Assert.True(Game.Shown("GameManager"));
        Assert.False(Game.Shown("IntroScenes"));
    }

    [Fact]
    public void SkipHandsOverAtOnceAndNoLaterStepComesBack()
    {
        Game.Load("GamePlay");
        Engine.Run(5);
        // Skip at 5 s brings the manager in at once, and in the next 15 s the later scenes and
        // text stay off.
        IntroAnimation.instance.Skip();
        Assert.True(Game.Shown("GameManager"));
        Engine.Run(15);
        IntroAnimation intro = IntroAnimation.instance;
        Assert.False(intro.Scene3.activeSelf || intro.Scene4.activeSelf || intro.Text3.activeSelf);
    }

    [Theory]
    [InlineData(0, 589.62f)]
    [InlineData(5, 649.39f)]
    public void TheSavedLevelStartsWithItsPlayerPlaceAndLandingText(int level, float x)
    {
        // The level number selects Level and LandingText objects by name, and only level 0 keeps
        // mainLevels' first child active. The analytics line is for mission level + 1, e.g. "Start
        // Mission 1Started" for level 0.
        GameManager manager = Mission(level);
        Assert.True(Game.Shown("Level" + level) && Game.Shown("LandingText" + level));
        Assert.Equal(level == 0, manager.mainLevels.GetChild(0).gameObject.activeSelf);
        Assert.Equal(x, manager.activePlayer.transform.position.x, 2);
        Assert.Contains("Start Mission " + (level + 1) + "Started", Game.Printed);
        Camera camera = manager.CamersScript.GetComponent<Camera>();
        // At 6.9 s the landing objective shows with the camera and main canvas off. By 7.1 s it is
        // gone, and the camera, canvas and background are on.
        Engine.Run(6.9f);
        Assert.True(Objective(manager, 0));
        Assert.False(camera.enabled || manager.mainCanvas.enabled);
        Engine.Run(0.2f);
        Assert.False(Objective(manager, 0) || Game.Shown("LandingInstructionPanel"));
        Assert.True(camera.enabled && manager.mainCanvas.enabled && Game.Shown("GamePlay_Bg"));
    }

    [Fact]
    public void TheCameraAndTheMinimapFollowThePlayer()
    {
        GameManager manager = Mission(0);
        Transform player = manager.activePlayer.transform;
        player.position += new Vector3(30, 0, -20);
        // After 3 s the camera sits at the player's local point (0, 3, -3) to within 0.1. The map
        // camera matches the player's x and z at height 100.
        Engine.Run(3);
        Vector3 behind = player.TransformPoint(0, 3, -3);
        Assert.True(Vector3.Distance(manager.CamersScript.transform.position, behind) < 0.1f);
        Transform map = Scenes.Find("MapCamera").transform;
        Assert.Equal(player.position.x, map.position.x, 2);
        Assert.Equal(player.position.z, map.position.z, 2);
        Assert.Equal(100, map.position.y, 2);
    }

    [Fact]
    public void DamageFlashesAndDeathEndsTheMissionOnce()
    {
        GameManager manager = Mission(0);
        // 30 damage leaves 70, and the damage sprite is gone within a second.
        manager.ReducePlayerHealth(30, false);
        Assert.Equal(70, manager.healthSlider.value);
        Assert.True(Game.Shown("DamageSprite"));
        Engine.Run(1);
        Assert.False(Game.Shown("DamageSprite"));

        // 70 - 160 would be -90, but the slider reads 0. Death sets the animator's Death bool,
        // disables the controller and sets gameOver, and the failed panel comes between 0.9 s and
        // 1.1 s.
        manager.ReducePlayerHealth(80, false);
        manager.ReducePlayerHealth(80, false);
        Assert.Equal(0, manager.healthSlider.value);
        Assert.True(manager.activePlayer.GetComponent<Animator>().GetBool("Death"));
        Assert.False(manager.activePlayer.GetComponent<PlayerController>().enabled);
        Assert.True(manager.gameOver);
        Engine.Run(0.9f);
        Assert.False(Game.Shown("LevelFailedPanel"));
        Engine.Run(0.2f);
        Assert.True(Game.Shown("LevelFailedPanel"));
    }

    [Fact]
    public void WaterDamageEndsTheMissionAfterAFifthOfASecond()
    {
        GameManager manager = Mission(0);
        // 120 water damage empties the slider, and the failed panel comes between 0.1 s and 0.25
        // s.
        manager.ReducePlayerHealthForWater(120, false);
        Assert.Equal(0, manager.healthSlider.value);
        Engine.Run(0.1f);
        Assert.False(Game.Shown("LevelFailedPanel"));
        Engine.Run(0.15f);
        Assert.True(Game.Shown("LevelFailedPanel") && manager.gameOver);
    }

    [Fact]
    public void LevelZeroCompletesAtItsFifthStepPaysOnceAndUnlocksTheNext()
    {
        GameManager manager = Mission(0);
        // Four steps show no panel and the fifth does. The sixth step still leaves 1000 coins,
        // from the 0 that Load's DeleteAll left, so the level pays once and saves lv1.
        for (int i = 0; i < 4; i++) manager.CounterForComplete();
        Engine.Run(1.1f);
        Assert.False(Game.Shown("LevelCompletePanel"));
        manager.CounterForComplete();
        Engine.Run(1.1f);
        Assert.True(Game.Shown("LevelCompletePanel"));
        manager.CounterForComplete();
        Engine.Run(1.1f);
        Assert.Equal(1000, PlayerPrefs.GetInt("CashReward"));
        Assert.Equal(1, PlayerPrefs.GetInt("lv1"));

        // The LevelSelection scene then enables button 1 from the saved lv1.
        UnityEngine.SceneManagement.SceneManager.LoadScene("LevelSelection");
        Engine.Run(0.1f);
        Assert.True(LevelSelectionManager.instance.levelbtns[1].enabled);
    }

    [Fact]
    public void LevelOneCompletesAtItsFourthKill()
    {
        GameManager manager = Mission(1);
        // Three kills show no panel and the fourth completes, paying 1500 coins and saving lv2.
        for (int i = 0; i < 3; i++) manager.killingGangstarCount();
        Engine.Run(1.1f);
        Assert.False(Game.Shown("LevelCompletePanel"));
        manager.killingGangstarCount();
        Engine.Run(1.1f);
        Assert.True(Game.Shown("LevelCompletePanel"));
        Assert.Equal(1500, PlayerPrefs.GetInt("CashReward"));
        Assert.Equal(1, PlayerPrefs.GetInt("lv2"));
    }

    [Fact]
    public void PickAndDropActsOnceAndOnlyOnItsLevels()
    {
        GameManager manager = Mission(3);
        // On level 3, objective 2 is open at 7.1 s. Closed by hand, it stays closed after
        // PickDropObjectChecker, and on level 4 objectives 1 to 4 stay closed.
        Engine.Run(7.1f);
        Assert.True(Objective(manager, 2));
        manager.levelObjectives[2].SetActive(false);
        manager.PickDropObjectChecker();
        Assert.False(Objective(manager, 2));

        manager = Mission(4);
        Engine.Run(7.1f);
        for (int i = 1; i < 5; i++) Assert.False(Objective(manager, i));
    }

    [Fact]
    public void TheLevelThreeSavePointCutsAwayMovesThePlayerAndCompletes()
    {
        GameManager manager = Mission(3);
        manager.levelObjectives[1].SetActive(true);
        // The save point closes objective 1 and shows the fade screen. By 1.1 s the main camera
        // and canvas are off and objective 3 is open. After 10 s more the camera is back with the
        // player at a fixed spot, and 2 s later the level completes.
        manager.SavePointInLevel3();
        Assert.False(Objective(manager, 1));
        Assert.True(Game.Shown("FadeInScreen"));
        Engine.Run(1.1f);
        Assert.False(Game.Shown("MainCamera") || manager.mainCanvas.enabled);
        Assert.True(Objective(manager, 3));
        Engine.Run(10);
        Assert.True(Game.Shown("MainCamera"));
        Assert.Equal(new Vector3(1224.4f, 71.2f, 1239.1f), manager.activePlayer.transform.position);
        Engine.Run(2);
        Assert.True(Game.Shown("LevelCompletePanel"));
    }

    [Fact]
    public void TheLevelEightSavePointsOpenItsObjectivesThenComplete()
    {
        GameManager manager = Mission(8);
        // Entering opens objectives 3 and 4 by 1.1 s, leaving closes objective 3 at once, and the
        // level completes 1.1 s later.
        manager.SavePointInLevel8();
        Engine.Run(1.1f);
        Assert.True(Objective(manager, 3) && Objective(manager, 4));
        manager.SavePointOutLevel8();
        Assert.False(Objective(manager, 3));
        Engine.Run(1.1f);
        Assert.True(Game.Shown("LevelCompletePanel"));
    }

    [Fact]
    public void TheShopDoorsOpenAndCloseAndTheFuelPointFills()
    {
        GameManager manager = Mission(2);
        Animator door = manager.door2.GetComponent<Animator>();
        // The two handlers swap which of DoorOpen1 and DoorOpen is true, each within 0.12 s.
        manager.GunShop();
        Engine.Run(0.12f);
        Assert.True(door.GetBool("DoorOpen1") && !door.GetBool("DoorOpen"));
        manager.GunShopOut();
        Engine.Run(0.12f);
        Assert.True(door.GetBool("DoorOpen") && !door.GetBool("DoorOpen1"));

        // Within 0.52 s the shop point opens objective 1 and sets the fuel bar to 0.004, compared
        // to 4 places.
        manager.GunShopInPoint();
        Engine.Run(0.52f);
        Assert.True(Objective(manager, 1));
        Assert.Equal(0.004f, manager.uiManRef.fuelFillbar.fillAmount, 4);
    }

    [Theory]
    [InlineData("ThiefPick", "LevelCompletePanel")]
    [InlineData("TaxiPick", "LevelCompletePanel")]
    [InlineData("ThiefHide", "LevelFailedPanel")]
    [InlineData("TaxiHide", "LevelFailedPanel")]
    public void PicksCompleteAndHidesFail(string step, string panel)
    {
        GameManager manager = Mission(9);
        // The handler is found by name through reflection: the picks complete level 9, the hides
        // fail it.
        typeof(GameManager).GetMethod(step).Invoke(manager, null);
        Engine.Run(1.1f);
        Assert.True(Game.Shown(panel));
    }

    [Fact]
    public void TheFightSendsTheCiviliansRunningThenCompletes()
    {
        GameManager manager = Mission(11);
        // The fight sets CivilianRun on objectives 2 and 3, and the level completes between 1.9 s
        // and 2.1 s.
        manager.FightControl();
        Assert.True(manager.levelObjectives[2].GetComponent<Animator>().GetBool("CivilianRun"));
        Assert.True(manager.levelObjectives[3].GetComponent<Animator>().GetBool("CivilianRun"));
        Engine.Run(1.9f);
        Assert.False(Game.Shown("LevelCompletePanel"));
        Engine.Run(0.2f);
        Assert.True(Game.Shown("LevelCompletePanel"));
    }

    [Fact]
    public void TheBackgroundSwitchesAndResetDropsTheLevel()
    {
        GameManager manager = Mission(6);
        // Argument 1 hides the GamePlay background and 0 shows it again. ResetLevelData(true)
        // removes Level6 and sets levelObjectives to null.
        manager.ActivateBGSFX(1);
        Assert.False(Game.Shown("GamePlay_Bg"));
        manager.ActivateBGSFX(0);
        Assert.True(Game.Shown("GamePlay_Bg"));
        manager.ResetLevelData(true);
        Assert.False(Game.Shown("Level6"));
        Assert.Null(manager.levelObjectives);
    }
}
