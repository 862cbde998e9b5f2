// The host's part: the five scenes as the game loads them, with the objects the scripts look up,
// blank placeholders for art, and the fields set as each scene sets them.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Fills Engine.scenes, which LoadNow reads by name. A scene requested under a name not
    /// registered here only prints an error, and the running scene stays. Each builder runs after
    /// every object of the old scene is gone and while Engine.loading is set, so no Awake or
    /// OnEnable runs until the builder has returned.
    /// </summary>
    public static void Register()
    {
        // Splash holds a single root object carrying StartNextScene.
        Engine.scenes["Splash"] = () => Add<StartNextScene>(null, "StartNextScene");
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["MainSelection"] = MainSelection;
        Engine.scenes["LevelSelection"] = LevelSelection;
        Engine.scenes["GamePlay"] = GamePlay;
    }

    /// <summary>A new object under parent (null for a root), active or not.</summary>
    public static GameObject Make(Transform parent, string name, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        // While a scene builds, Wake returns at once, so activating here wakes nothing. After the
        // build, LoadNow wakes only objects that are active in hierarchy, so an object made with
        // active false, and everything under it, waits until it is activated.
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the new component rather than its object; callers reach the object through
    /// gameObject or transform.
    /// </summary>
    public static T Add<T>(Transform parent, string name, bool active = true) where T : Component
    {
        return Make(parent, name, active).AddComponent<T>();
    }

    /// <summary>The named active object of the running scene.</summary>
    public static GameObject Find(string name)
    {
        // Goes by Engine.objects order and skips anything not active in hierarchy. In
        // LevelSelection every button has a child named Label, so Find("Label") gives the one
        // under Level1. Level1's Lock is inactive, so Find("Lock") gives Level2's.
        // Find("LoadingFiller") gives null while its dialog is inactive, even though the filler
        // itself is active.
        return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
    }

    static void LoadingDialog(out Transform dialog, out Image filler)
    {
        // The dialog starts hidden and its filler starts at fillAmount 0, so the bar is empty when
        // the dialog is first shown. Menu, MainSelection and LevelSelection each build it this way
        // through their out fields.
        dialog = Make(null, "LoadingDailog", false).transform;
        filler = Add<Image>(dialog, "LoadingFiller");
        filler.fillAmount = 0;
    }

    static void Menu()
    {
        MainMenu menu = Add<MainMenu>(null, "MainMenu");
        // The AudioSource sits on the same object as MainMenu, not on a child.
        menu.gameObject.AddComponent<AudioSource>();
        menu.TotalCoins = Add<Text>(null, "TotalCoins");
        menu.menuPanel = Make(null, "MenuPanel");
        // removeAddButton is a child of menuPanel, so hiding the panel hides it too.
        menu.removeAddButton = Make(menu.menuPanel.transform, "RemoveAdsButton");
        // The daily bonus object starts inactive, so its behaviour does not wake with the scene.
        menu.dailyBonus = Add<DailyBonus>(null, "DailyBonus", false);
        LoadingDialog(out menu.LoadingDailog, out menu.LoadingFiller);
    }

    static void MainSelection()
    {
        CarSelection shop = Add<CarSelection>(null, "CarSelection");
        shop.gameObject.AddComponent<AudioSource>();
        // Canvas is the parent of the shop's buttons and texts, while the three JetPack objects
        // are roots outside it.
        shop.Canvas = Make(null, "Canvas");
        shop.Canvas.AddComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        Transform ui = shop.Canvas.transform;
        shop.btnNext = Make(ui, "btnNext");
        shop.btnBuy = Make(ui, "btnBuy");
        shop.locked = Make(ui, "locked");
        shop.rate_bar = Make(ui, "rate_bar");
        shop.btnLeft = Make(ui, "btnLeft");
        shop.btnRight = Make(ui, "btnRight");
        shop.p1 = Make(null, "JetPack1");
        shop.p2 = Make(null, "JetPack2");
        shop.p3 = Make(null, "JetPack3");
        shop.buyPanel = Make(ui, "buyPanel");
        // The two purchase result messages start hidden; the other shop controls start active.
        shop.unAableToPurchase = Make(ui, "unAableToPurchase", false);
        shop.purchasesccessfully = Make(ui, "purchasesccessfully", false);
        shop.TotalCoins = Add<Text>(ui, "TotalCoins");
        // car_rates sits under rate_bar, so it shows and hides with the bar.
        shop.car_rates = Add<Text>(shop.rate_bar.transform, "car_rates");
        LoadingDialog(out shop.LoadingDailog, out shop.LoadingFiller);
    }

    static void LevelSelection()
    {
        LevelSelectionManager levels = Add<LevelSelectionManager>(null, "LevelSelectionManager");
        levels.gameObject.AddComponent<AudioSource>();
        levels.TotalCoins = Add<Text>(null, "TotalCoins");
        // Fourteen buttons named Level1 to Level14, since the name uses i + 1 and i 0 gives
        // Level1. Only the first is enabled, with its Lock hidden. For i 5, Level6 is disabled and
        // its Lock is active.
        levels.levelbtns = new Button[14];
        for (int i = 0; i < levels.levelbtns.Length; i++)
        {
            Button button = levels.levelbtns[i] = Add<Button>(null, "Level" + (i + 1));
            button.enabled = i == 0;
            Make(button.transform, "Label");
            Make(button.transform, "Lock", i != 0);
        }
        LoadingDialog(out levels.LoadingDailog, out levels.LoadingFiller);
    }

    static void GamePlay()
    {
        GameObject canvas = Make(null, "Canvas");
        Transform hud = canvas.transform;
        GameUI gameUI = canvas.AddComponent<GameUI>();
        // PlayerControl starts inactive, and FireButton under it is hidden with it.
        gameUI.panels = new GameUI.Panels { playerControl = Make(hud, "PlayerControl", false) };
        Add<ButtonUpDownScript>(gameUI.panels.playerControl.transform, "FireButton");

        Transform players = Make(null, "Players").transform;
        GameObject player = Make(players, "Player");
        // The tag is set on the player object itself, not on the Players parent.
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        player.AddComponent<CapsuleCollider>();
        PlayerController controller = player.AddComponent<PlayerController>();
        // The hit point is a child with no offset, so it starts at the player's own origin.
        controller.targetHitPoint = Make(player.transform, "TargetHitPoint").transform;
        controller.cashParticle = Make(null, "CashEffect", false);
        Gun gun = Add<Gun>(player.transform, "Gun");
        gun.gameObject.AddComponent<AudioSource>();
        gun.fireGunRate = 0.25f;
        gun.BulletsParent = Make(null, "Bullets");
        gun.muzzzleFlash = Make(gun.transform, "MuzzleFlash", false);
        gun.InstantiatePoint = Make(gun.transform, "Muzzle").transform;
        // The muzzle is placed after it is parented under Gun. With Player and Gun at the origin,
        // it sits 1.5 units along z.
        gun.InstantiatePoint.position = new Vector3(0, 0, 1.5f);
        // The bullet is an inactive template. Engine.Copy carries activeSelf over, so each copy
        // made from it also starts inactive until it is activated.
        gun.bullet = Make(null, "Bullet", false);
        gun.bullet.AddComponent<Rigidbody>();
        gun.bullet.AddComponent<SphereCollider>();
        gun.bullet.AddComponent<BulletScript>().lifeCycle = 2f;

        // The main camera starts inactive and its PlayerCamera disabled, so neither runs until
        // both are switched on.
        GameObject camera = Make(null, "MainCamera", false);
        camera.AddComponent<Camera>();
        camera.AddComponent<PlayerCamera>().enabled = false;
        MapCanvasController miniMap = Add<MapCanvasController>(null, "MiniMap");
        miniMap.mapCamera = Make(miniMap.transform, "MapCamera").transform;
        // MapCanvasController keeps this height of 100 and follows only x and z. playerTransform
        // is not set here, so the map camera stays put until it is.
        miniMap.mapCamera.position = new Vector3(0, 100, 0);

        Transform levels = Make(null, "Levels").transform;
        // Thirteen inactive levels, Level0 to Level12. The reward grows by 500 per level: Level0
        // pays 1000, Level4 pays 3000 and Level12 pays 7000.
        for (int i = 0; i < 13; i++)
        {
            LevelStats stats = Add<LevelStats>(levels, "Level" + i, false);
            stats.cashReward = 1000 + 500 * i;
            // Five objectives per level, named like Level3Objective0 to Level3Objective4, with
            // only objective 0 active. ToArray runs the Select at once, while i still holds this
            // pass's value, so each level gets its own names.
            stats.mainObjectives = Enumerable.Range(0, 5).Select(j => Make(stats.transform, "Level" + i + "Objective" + j, j == 0)).ToArray();
            foreach (GameObject objective in stats.mainObjectives) objective.AddComponent<Animator>();
            // Five instruction slots per level, all left null.
            stats.objectiveInstructions = new string[5];
        }
        Transform waypoints = Make(null, "EnemyWaypoints").transform;
        // Three waypoints at x 560, 600 and 640, all at y 29 and z 1120.
        for (int i = 0; i < 3; i++) Make(waypoints, "EnemyWaypoint" + i).transform.position = new Vector3(560 + 40 * i, 29, 1120);

        // The manager object starts inactive, so the UIManager and GameManager on it do not wake
        // at load; IntroAnimation keeps it as GameManager1.
        GameObject managerObject = Make(null, "GameManager", false);
        UIManager ui = managerObject.AddComponent<UIManager>();
        ui.myAudio = managerObject.AddComponent<AudioSource>();
        // Thirteen hidden landing texts, LandingText0 to LandingText12, one for each level built
        // above.
        ui.landingText = Enumerable.Range(0, 13).Select(i => Make(hud, "LandingText" + i, false)).ToArray();
        ui.landingInstructionPanel = Make(hud, "LandingInstructionPanel");
        ui.GamePlay_Bg = Make(null, "GamePlay_Bg", false);
        ui.fadeInScreen = Make(hud, "FadeInScreen", false);
        // The fuel bar starts empty.
        ui.fuelFillbar = Add<Image>(hud, "FuelFillbar");
        ui.fuelFillbar.fillAmount = 0;
        ui.damageSprite = Make(hud, "DamageSprite", false);
        ui.levelCompletePanel = Make(hud, "LevelCompletePanel", false);
        ui.levelFailedPanel = Make(hud, "LevelFailedPanel", false);
        GameManager manager = managerObject.AddComponent<GameManager>();
        manager.enemyWayPointsLevel1 = waypoints;
        manager.CamersScript = camera;
        // The Canvas component goes on the HUD object that already carries GameUI.
        manager.mainCanvas = canvas.AddComponent<Canvas>();
        manager.healthSlider = Add<Slider>(hud, "HealthSlider");
        // The maximum is raised to 100 before the value is set, since a Unity slider clamps its
        // value to its range.
        manager.healthSlider.maxValue = 100;
        manager.healthSlider.value = 100;
        manager.gameUiController = gameUI;
        manager.miniMapCanvas = miniMap;
        manager.mainPlayers = players;
        manager.mainLevels = levels;
        manager.objTextBox = Add<Text>(hud, "ObjectiveText");
        // The doors are stored as their GameObjects, each carrying an Animator.
        manager.door1 = Add<Animator>(null, "GunShopDoor1").gameObject;
        manager.door2 = Add<Animator>(null, "GunShopDoor2").gameObject;

        // Built last because the intro refers to the canvas, camera and manager object made above.
        // All four intro scenes and all three texts start hidden, while btnSkip starts active.
        IntroAnimation intro = Add<IntroAnimation>(null, "IntroAnimation");
        intro.introCanvas = Make(null, "IntroCanvas");
        intro.Text1 = Make(intro.introCanvas.transform, "IntroText1", false);
        intro.Text2 = Make(intro.introCanvas.transform, "IntroText2", false);
        intro.Text3 = Make(intro.introCanvas.transform, "IntroText3", false);
        intro.btnSkip = Make(intro.introCanvas.transform, "btnSkip");
        intro.wholeData = Make(null, "IntroScenes");
        intro.Scene1 = Make(intro.wholeData.transform, "IntroScene1", false);
        intro.Scene2 = Make(intro.wholeData.transform, "IntroScene2", false);
        intro.Scene3 = Make(intro.wholeData.transform, "IntroScene3", false);
        intro.Scene4 = Make(intro.wholeData.transform, "IntroScene4", false);
        intro.Aicontroller = Make(null, "AIController", false);
        intro.CanvasForStartInstruction = Make(null, "CanvasForStartInstruction", false);
        intro.Canvas = canvas;
        intro.MainCamera = camera;
        intro.GameManager1 = managerObject;
    }
}
