/*
 * Runs one mission: Awake registers the static instance, takes the first child of mainPlayers as
 * the player, and points the follow camera and minimap at it. Start reads the saved "LevelsDone"
 * value, turns on the matching child of mainLevels through SetLevelData and StartLevel, places the
 * player at a fixed pose, and 7 seconds later calls the matching LevelNCamOff to hide the intro
 * object and show the gameplay canvas. After that, other objects call the public trigger methods,
 * which reveal further entries of levelObjectives or call uiManRef.GameOverUI, passing true on win
 * paths and false on loss paths. SetLevelData must run before StartLevel and before any method
 * that indexes levelObjectives, because only SetLevelData fills those fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameAnalyticsSDK;
public class GameManager : MonoBehaviour {

    [Header("Enemy Waypoints")]
    [SerializeField] public Transform enemyWayPointsLevel1;

    [Header("Cameras")]
    [SerializeField]public GameObject CamersScript;

    [Header("Canvas Related")]
    [SerializeField]public Canvas mainCanvas;
  
    public Slider healthSlider;

    [Header("Other Referance")]
    [SerializeField] public UIManager uiManRef;
    public GameUI gameUiController;
    public MapCanvasController miniMapCanvas;
    [Header("player")]
    [SerializeField] public Transform mainPlayers;


    [Header("Mission")]
    [SerializeField] public Transform mainLevels;

    [Header("Instruction")]
    [SerializeField] public UnityEngine.UI.Text objTextBox;
    public string[] objInstructions;
    
   

    [Header("Live Gun Store")]
    [SerializeField] public GameObject door1;
    public GameObject door2;

    [Header("Run Time Veriables")]
    [SerializeField]
    public bool gameOver, updateOnce,gamePaused;
    public static bool isRestart;
    /// <summary>
    /// Once set, both damage methods do nothing, so a dead player cannot trigger GameOverUI a
    /// second time.
    /// </summary>
    bool dead;

    [Header("Run Time Intiliazation")]
    [SerializeField]
    public int GALevel;
    /// <summary>
    /// Zero-based index into the children of mainLevels; the completion rules below also branch on
    /// it.
    /// </summary>
    public int levelNum;
    public GameObject activeLevel,activePlayer;

    [HideInInspector]
    public GameObject activeObjective;
    public LevelStats levelStatsRef;
    /// <summary>
    /// Filled from the active level's LevelStats.mainObjectives. Index 0 is the intro object each
    /// LevelNCamOff hides; what the other indices hold differs from level to level.
    /// </summary>
    public GameObject[] levelObjectives;

    [Header("Here Is Private Veriables")]
    [SerializeField]
    private bool ignoreOnce = true;
    
    /// <summary>
    /// Both are reset to 0 by StartLevel; enemyCount counts kills, and count counts calls to
    /// CounterForComplete.
    /// </summary>
    int enemyCount, count;
    /// <summary>
    /// Set in Awake, so it points at the most recent GameManager to wake; Start and the trigger
    /// methods reach UIManager through it.
    /// </summary>
    public static GameManager instance = null;
    public float playerHealth = 100f;

    
    /// <summary>
    /// Runs before Start. mainPlayers needs at least one child, or GetChild(0) throws. The
    /// UIManager found on this GameObject replaces whatever was assigned to uiManRef in the
    /// Inspector.
    /// </summary>
    private void Awake() {
        instance = this;
        activePlayer = mainPlayers.GetChild(0).gameObject;
        CamersScript.GetComponent<Camera>().enabled = false;
        CamersScript.GetComponent<PlayerCamera>().enabled = true;
        CamersScript.GetComponent<PlayerCamera>().target = activePlayer.transform;
        CamersScript.GetComponent<PlayerCamera>().controller = activePlayer.GetComponent<Rigidbody>();
        gameUiController.panels.playerControl.SetActive(true);
        miniMapCanvas.playerTransform = activePlayer.transform;
        mainCanvas.GetComponent<Canvas>().enabled = false;
        uiManRef = GetComponent<UIManager>();
        mainCanvas.targetDisplay = 0;
    }

    /// <summary>
    /// Each branch is a separate if on the same saved value, so at most one runs.
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save starts at level 0. A value
    /// outside 0 to 12 leaves no level active, and no CamOff is scheduled.
    /// </summary>
    void Start() {

        if (PlayerPrefs.GetInt("LevelsDone") == 0)
        {
            SetLevelData(0);
            instance.StartLevel();
            instance.uiManRef.landingText [0].SetActive(true);
            // The spawn pose is set after StartLevel has activated the level. Each level has its
            // own hard-coded pose.
            activePlayer.transform.position = new Vector3(589.62f, 29.064f, 1101.71f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -83.367f, 0);
            // The camera stays off for the 7 second intro. Invoke looks up the method by its
            // string name, so renaming a LevelNCamOff method stops it being called, with no
            // compile error.
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level0CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 1)
        {
            SetLevelData(1);
            instance.StartLevel();
            instance.uiManRef.landingText[1].SetActive(true);
            activePlayer.transform.position = new Vector3(913.2f, 28.911f, 1213.26f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -83.367f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level1CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 2)
        {
            SetLevelData(2);
            instance.StartLevel();
            instance.uiManRef.landingText[2].SetActive(true);
            activePlayer.transform.position = new Vector3(1164f, 29.07f, 1382.3f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -7.942f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level2CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 3)
        {
            SetLevelData(3);
            instance.StartLevel();
            instance.uiManRef.landingText [3].SetActive(true);
            activePlayer.transform.position = new Vector3(639.36f, 29.189f, 1104.1f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -7.942f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level3CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 4)
        {
            SetLevelData(4);
            instance.StartLevel();
            instance.uiManRef.landingText [4].SetActive(true);
            activePlayer.transform.position = new Vector3(1111.2f, 28.923f, 1300.4f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -123.966f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level4CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 5)
        {
            SetLevelData(5);
            instance.StartLevel();
            instance.uiManRef.landingText[5].SetActive(true);
            activePlayer.transform.position = new Vector3(649.39f, 29.118f, 1215.96f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -278.803f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level5CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 6)
        {
            SetLevelData(6);
            instance.StartLevel();
            instance.uiManRef.landingText[6].SetActive(true);
            // Levels 5, 6 and 7 share one spawn pose; levels 9 and 10 share another, and so do
            // levels 11 and 12.
            activePlayer.transform.position = new Vector3(649.39f, 29.118f, 1215.96f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -278.803f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level6CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 7)
        {
            SetLevelData(7);
            instance.StartLevel();
            instance.uiManRef.landingText[7].SetActive(true);
            activePlayer.transform.position = new Vector3(649.39f, 29.118f, 1215.96f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -278.803f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level7CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 8)
        {
            SetLevelData(8);
            instance.StartLevel();
            instance.uiManRef.landingText[8].SetActive(true);
            activePlayer.transform.position = new Vector3(749.6f, 29.44f, 571.5f);
            // -378.736 degrees is the same heading as -18.736, since Euler angles wrap every 360.
            activePlayer.transform.rotation = Quaternion.Euler(0, -378.736f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level8CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 9)
        {
            SetLevelData(9);
            instance.StartLevel();
            instance.uiManRef.landingText[9].SetActive(true);
            activePlayer.transform.position = new Vector3(1063.34f, 29.44f, 1168.39f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -358.52f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level9CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 10)
        {
            SetLevelData(10);
            instance.StartLevel();
            instance.uiManRef.landingText[10].SetActive(true);
            activePlayer.transform.position = new Vector3(1063.34f, 29.44f, 1168.39f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -358.52f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level10CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 11)
        {
            SetLevelData(11);
            instance.StartLevel();
            instance.uiManRef.landingText[11].SetActive(true);
            activePlayer.transform.position = new Vector3(1090.2f, 29.016f, 1279.42f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -188.653f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level11CamOff", 7f);
        }
        if (PlayerPrefs.GetInt("LevelsDone") == 12)
        {
            SetLevelData(12);
            instance.StartLevel();
            instance.uiManRef.landingText[12].SetActive(true);
            activePlayer.transform.position = new Vector3(1090.2f, 29.016f, 1279.42f);
            activePlayer.transform.rotation = Quaternion.Euler(0, -188.653f, 0);
            CamersScript.GetComponent<Camera>().enabled = false;
            Invoke("Level12CamOff", 7f);
        }
    }

    /// <summary>
    /// Every LevelNCamOff hides levelObjectives[0], re-enables the camera and then shows the HUD.
    /// Levels 3, 4, 7 and 12 also call PickDropObjectChecker.
    /// </summary>
    void Level0CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        FirstInstuctionPanelOff();
    }
    void Level1CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        FirstInstuctionPanelOff();
    }
    void Level2CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        FirstInstuctionPanelOff();
    }
    void Level3CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        PickDropObjectChecker();
        FirstInstuctionPanelOff();
    }
    void Level4CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        PickDropObjectChecker();
        FirstInstuctionPanelOff();
    }
    void Level5CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        FirstInstuctionPanelOff();
    }
    void Level6CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        FirstInstuctionPanelOff();
    }
    void Level7CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        PickDropObjectChecker();
        FirstInstuctionPanelOff();
    }
    void Level8CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        FirstInstuctionPanelOff();
    }
    void Level9CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        FirstInstuctionPanelOff();
    }
    void Level10CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        FirstInstuctionPanelOff();
    }
    void Level11CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        FirstInstuctionPanelOff();
    }
    void Level12CamOff()
    {
        levelObjectives[0].SetActive(false);
        CamersScript.GetComponent<Camera>().enabled = true;
        PickDropObjectChecker();
        FirstInstuctionPanelOff();
    }

    

    /// <summary>
    /// 0 shows GamePlay_Bg and 1 hides it; any other value changes nothing.
    /// </summary>
    public void ActivateBGSFX(int bgNum) {
        if (bgNum == 0) {
            uiManRef.GamePlay_Bg.SetActive(true);
        } else if (bgNum == 1) {
            uiManRef.GamePlay_Bg.SetActive(false);
        }
    }

    /// <summary>
    /// GetChild throws if enableLevelNum is not below mainLevels.childCount. levelObjectives and
    /// objInstructions refer to the same arrays held by LevelStats.
    /// </summary>
    public void SetLevelData(int enableLevelNum) {
        levelNum = enableLevelNum;
        activeLevel = mainLevels.GetChild(levelNum).gameObject;
        levelStatsRef = activeLevel.GetComponent<LevelStats>();
        levelObjectives = levelStatsRef.mainObjectives;
        objInstructions = levelStatsRef.objectiveInstructions;
    }
    /// <summary>
    /// After this call, any method that indexes levelObjectives throws until SetLevelData runs
    /// again.
    /// </summary>
    public void ResetLevelData(bool resetLevel) {
        if (resetLevel) {
            activeLevel.SetActive(false);
        }
        activeLevel = null;
        levelObjectives = null;
    }

    /// <summary>
    /// Clears both counters and re-arms updateOnce for the new level. The event name has no space
    /// before "Started": for levelNum 3 it sends "Mission 4Started".
    /// </summary>
    public void StartLevel() {
        activeLevel.SetActive(true);
        updateOnce = true;
        enemyCount = 0; count = 0;
        ActivateBGSFX(0);
            GALevel = levelNum + 1;
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "Mission " + GALevel + "Started");
    }
    /// <summary>
    /// Called by every LevelNCamOff when the intro ends. It closes the landing panel, plays the
    /// click sound and shows the gameplay HUD and background.
    /// </summary>
    public void FirstInstuctionPanelOff() {
        instance.uiManRef.landingInstructionPanel.SetActive(false);
        instance.uiManRef.myAudio.PlayOneShot(instance.uiManRef.clickSound);
        mainCanvas.GetComponent<Canvas>().enabled = true;
        uiManRef.GamePlay_Bg.SetActive(true);
    }
    /// <summary>
    /// The slider is updated on every hit. For example, with health at 100 and four hits of 30,
    /// health goes to 70, 40, 10 and then -20. The last hit sets dead, resets health to 0, plays
    /// the Death trigger, disables PlayerController and starts the loss GameOverUI.
    /// </summary>
    public void ReducePlayerHealth(float damage, bool isMeleeAttack)
    {
        if (!dead)
        {
            playerHealth -= damage;
            healthSlider.value = playerHealth;
            uiManRef.EnableDamageSprite();
            if (playerHealth <= 0)
            {
                dead = true;
                playerHealth = 0;
                activePlayer.GetComponent<Animator>().SetTrigger("Death");
                activePlayer.GetComponent<PlayerController>().enabled = false;
                StartCoroutine(uiManRef.GameOverUI(false, 1f));
                instance.gameOver = true;
            }
        }
    }

    /// <summary>
    /// Unlike ReducePlayerHealth, this variant shows no damage sprite, plays no death animation,
    /// leaves PlayerController enabled and passes 0.2f instead of 1f to GameOverUI.
    /// </summary>
    public void ReducePlayerHealthForWater(float damage, bool isMeleeAttack)
    {
        if (!dead)
        {
            playerHealth -= damage;
            healthSlider.value = playerHealth;
            if (playerHealth <= 0)
            {
                dead = true;
                playerHealth = 0;
                StartCoroutine(uiManRef.GameOverUI(false, 0.2f));
                instance.gameOver = true;
            }
        }
    }

    /// <summary>
    /// Kills win levels 1 and 8 at 4 and level 2 at 5. Only the winning kill starts GameOverUI.
    /// </summary>
    public void killingGangstarCount() {
        // levelNum is zero-based, so levels 1, 2 and 8 are the second, third and ninth children of
        // mainLevels.
        enemyCount++;
        if (enemyCount == 4 && levelNum == 1) {
            StartCoroutine(uiManRef.GameOverUI(true, 1f));
        }
        if (enemyCount == 5 && levelNum == 2) {
            StartCoroutine(uiManRef.GameOverUI(true, 1f));
        }
        if (enemyCount == 4 && levelNum == 8) {
            StartCoroutine(uiManRef.GameOverUI(true, 1f));
        }
    }
    
    /// <summary>
    /// These tests use &gt;=, so every call at or past the threshold starts another GameOverUI
    /// coroutine. On level 0, for example, both the fifth and the sixth call start one. On level
    /// 10, the first call completes the level.
    /// </summary>
    public void CounterForComplete() {
        count++;
        print(count);
        if (count >= 5 && levelNum == 0) {
            StartCoroutine(uiManRef.GameOverUI(true, 1f));
        }
        if (count >= 5 && levelNum == 4) {
            StartCoroutine(uiManRef.GameOverUI(true, 1f));
        }
        if (count >= 6 && levelNum == 6) {
            StartCoroutine(uiManRef.GameOverUI(true, 1f));
        }
        if (count >= 1 && levelNum == 10) {
            StartCoroutine(uiManRef.GameOverUI(true, 1f));
        }

    }
    /// <summary>
    /// Only the first call after StartLevel does anything. Levels 3 and 7 reveal objective 2 and
    /// level 12 reveals objective 1. On level 4 the call only clears the flag.
    /// </summary>
    public void PickDropObjectChecker() {
        if (updateOnce) {
            updateOnce = false;
            if (levelNum == 3) {
                levelObjectives[2].SetActive(true);
            }
            if (levelNum == 7) {
                levelObjectives[2].SetActive(true);
            }
            if (levelNum == 12) {
                levelObjectives[1].SetActive(true);
            }
        }
    }
    public void SavePointInLevel3() {
        levelObjectives[1].SetActive(false);
        // The string overload needs the coroutine's exact method name.
        StartCoroutine("Level3CameraControl");
    }
    /// <summary>
    /// The sequence runs for about 12 seconds: a 1 second fade, then 10 seconds with the camera
    /// object and HUD off while objective 3 plays. Camera and HUD then return, and the player is
    /// moved behind the fade. One second later the fade clears and the win GameOverUI starts.
    /// </summary>
    IEnumerator Level3CameraControl()
    {
        instance.uiManRef.fadeInScreen.SetActive(true);
        yield return new WaitForSeconds(1f);
        instance.uiManRef.fadeInScreen.SetActive(false);
        CamersScript.SetActive(false);
        mainCanvas.GetComponent<Canvas>().enabled = false;
        levelObjectives[3].SetActive(true);
        yield return new WaitForSeconds(10f);
        CamersScript.SetActive(true);
        mainCanvas.GetComponent<Canvas>().enabled = true;
        instance.uiManRef.fadeInScreen.SetActive(true);
        activePlayer.transform.position = new Vector3(1224.4f, 71.2f, 1239.1f);
        activePlayer.transform.rotation = Quaternion.Euler(0, -59.5f, 0);
        levelObjectives[3].SetActive(false);
        yield return new WaitForSeconds(1f);
        instance.uiManRef.fadeInScreen.SetActive(false);
        StartCoroutine(uiManRef.GameOverUI(true, 1f));
    }
    /// <summary>
    /// Entering sets DoorOpen false and DoorOpen1 true on both door animators; GunShopOut sets the
    /// reverse. Each starts a coroutine that waits 0.1 seconds first.
    /// </summary>
    public void GunShop()
    {
        StartCoroutine(GoInShop());
    }
    public void GunShopOut()
    {
        StartCoroutine(GoInShop1());
    }
    IEnumerator GoInShop()
    {
        yield return new WaitForSeconds(0.1f);
            door1.GetComponent<Animator>().SetBool("DoorOpen", false);
            door2.GetComponent<Animator>().SetBool("DoorOpen", false);
            door1.GetComponent<Animator>().SetBool("DoorOpen1", true);
            door2.GetComponent<Animator>().SetBool("DoorOpen1", true);
    }
    IEnumerator GoInShop1()
    {
        yield return new WaitForSeconds(0.1f);
        door1.GetComponent<Animator>().SetBool("DoorOpen", true);
        door2.GetComponent<Animator>().SetBool("DoorOpen", true);
        door1.GetComponent<Animator>().SetBool("DoorOpen1", false);
        door2.GetComponent<Animator>().SetBool("DoorOpen1", false);
    }
    public void GunShopInPoint()
    {
        StartCoroutine(FuelFill());
    }
    /// <summary>
    /// Each call adds one step after a 0.5 second wait: deltaTime * 0.2, about 0.0033 at 60 fps.
    /// The bar therefore reaches 1 only after about 300 calls of GunShopInPoint. Objective 1 is
    /// shown on every call and hidden when the bar is full.
    /// </summary>
    IEnumerator FuelFill()
    {
        yield return new WaitForSeconds(0.5f);
        levelObjectives[1].SetActive(true);
        instance.uiManRef.fuelFillbar.fillAmount += Time.deltaTime * 0.2f;
        if (instance.uiManRef.fuelFillbar.fillAmount >= 1)
        {
            StartCoroutine(uiManRef.GameOverUI(true, 1f));
            levelObjectives[1].SetActive(false);
        }
    }

    /// <summary>
    /// Hides objective 1 and, after a 1 second fade, shows objectives 3 and 4. SavePointOutLevel8
    /// later hides objective 3 and reports the win, while objective 4 stays active.
    /// </summary>
    public void SavePointInLevel8() {
        levelObjectives[1].SetActive(false);
        StartCoroutine("Level8CameraControl");
    }
    IEnumerator Level8CameraControl() {
        instance.uiManRef.fadeInScreen.SetActive(true);
        yield return new WaitForSeconds(1f);
        instance.uiManRef.fadeInScreen.SetActive(false);
        levelObjectives[3].SetActive(true);
        levelObjectives[4].SetActive(true);
    }
    public void SavePointOutLevel8() {
        levelObjectives[3].SetActive(false);
        StartCoroutine(uiManRef.GameOverUI(true, 1f));
    }

    /// <summary>
    /// A pick reports a win and a hide reports a loss; the Taxi pair below works the same way.
    /// </summary>
    public void ThiefPick() {
        StartCoroutine(uiManRef.GameOverUI(true, 1f));
    }
    public void ThiefHide() {
        StartCoroutine(uiManRef.GameOverUI(false, 1f));
    }
    public void TaxiPick() {
        StartCoroutine(uiManRef.GameOverUI(true, 1f));
    }
    public void TaxiHide() {
        StartCoroutine(uiManRef.GameOverUI(false, 1f));
    }
    /// <summary>
    /// levelObjectives[2] and [3] must each carry an Animator with a CivilianRun bool. This path
    /// passes 2f to GameOverUI, where the other win paths pass 1f.
    /// </summary>
    public void FightControl() {
        levelObjectives[2].GetComponent<Animator>().SetBool("CivilianRun", true);
        levelObjectives[3].GetComponent<Animator>().SetBool("CivilianRun", true);
        StartCoroutine(uiManRef.GameOverUI(true, 2f));
    }
}
