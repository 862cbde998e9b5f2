/*
 * Drives the level selection screen. On start it shows the saved coin total and unlocks level
 * buttons from saved flags. Its button handlers play a click, show a loading dialog and start a
 * coroutine that waits four seconds and then loads a scene asynchronously. FixedUpdate copies that
 * load's progress into a fill image, so the bar only moves once the delay ends and asyncLevelLoad
 * is set. Choosing a level also saves the chosen number and, on iOS or Android, may show an
 * interstitial ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// This class handles the Level Selection Buttons
/// </summary>
public class LevelSelectionManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it points at the most recently woken instance.
	/// </summary>
	public static LevelSelectionManager instance;

	public Button[] levelbtns;
	public Text TotalCoins;
	public AudioClip clickSound;
	AudioSource myAudio;
	public Transform LoadingDailog;
	public Image LoadingFiller;
	/// <summary>
	/// Stays null until the four-second delay in Loading ends. FixedUpdate checks it for null
	/// before reading progress.
	/// </summary>
	[HideInInspector] public AsyncOperation asyncLevelLoad;


	int Total;
	int unlockedlevel;


	void Awake ()
	{
		instance = this;
	}

	void Start () 
	{

		myAudio = GetComponent<AudioSource>();

        Total = PlayerPrefs.GetInt ("CashReward");

        TotalCoins.text = Total.ToString ();

        // Each saved key "lvN" equal to 1 unlocks levelbtns[N] by enabling its Button and hiding
        // its second child. Index 0 is never changed here, and keys 1 to 13 require the array to
        // hold at least 14 entries.
        if (PlayerPrefs.GetInt ("lv1") == 1) {
			levelbtns [1].GetComponent<Button> ().enabled = true;
			levelbtns [1].transform.GetChild (1).gameObject.SetActive (false);
		}
			
		if (PlayerPrefs.GetInt ("lv2") == 1) {
			levelbtns [2].GetComponent<Button> ().enabled = true;
			levelbtns [2].transform.GetChild (1).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("lv3") == 1) {
			levelbtns [3].GetComponent<Button> ().enabled = true;
			levelbtns [3].transform.GetChild(1).gameObject.SetActive (false);
		} 

		if (PlayerPrefs.GetInt ("lv4") == 1) {
			levelbtns [4].GetComponent<Button> ().enabled = true;
			levelbtns [4].transform.GetChild(1).gameObject.SetActive (false);
		} 
			
		if (PlayerPrefs.GetInt ("lv5") == 1) {
			levelbtns [5].GetComponent<Button> ().enabled = true;
			levelbtns [5].transform.GetChild(1).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("lv6") == 1) {
			levelbtns [6].GetComponent<Button> ().enabled = true;
			levelbtns [6].transform.GetChild(1).gameObject.SetActive (false);
		} 
			
		if (PlayerPrefs.GetInt ("lv7") == 1) {
			levelbtns [7].GetComponent<Button> ().enabled = true;
			levelbtns [7].transform.GetChild(1).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("lv8") == 1) {
			levelbtns [8].GetComponent<Button> ().enabled = true;
			levelbtns [8].transform.GetChild(1).gameObject.SetActive (false);
		} 
			
		if (PlayerPrefs.GetInt ("lv9") == 1) {
			levelbtns [9].GetComponent<Button> ().enabled = true;
			levelbtns [9].transform.GetChild(1).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("lv10") == 1) {
			levelbtns [10].GetComponent<Button> ().enabled = true;
			levelbtns [10].transform.GetChild(1).gameObject.SetActive (false);
		} 
			
		if (PlayerPrefs.GetInt ("lv11") == 1) {
			levelbtns [11].GetComponent<Button> ().enabled = true;
			levelbtns [11].transform.GetChild(1).gameObject.SetActive (false);
		} 
			
		if (PlayerPrefs.GetInt ("lv12") == 1) {
			levelbtns [12].GetComponent<Button> ().enabled = true;
			levelbtns [12].transform.GetChild(1).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("lv13") == 1) {
			levelbtns [13].GetComponent<Button> ().enabled = true;
			levelbtns [13].transform.GetChild(1).gameObject.SetActive (false);
		} 


        // Keeps the device screen from dimming while this menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }


    void FixedUpdate()
    {
        try
        {

            if (asyncLevelLoad != null)
            {
                // Progress is used directly as the 0 to 1 fill fraction.
                LoadingFiller.GetComponent<Image>().fillAmount = asyncLevelLoad.progress;

            }

        }
        catch (System.NullReferenceException)
        {
            Debug.Log("Async not loaded!");
        }
    }


    /// <summary>
    /// Saves chapterNum minus one under LevelsDone, so chapter 3 stores 2. The ad call runs right
    /// after the coroutine starts, so the ad can show while the four-second delay is still
    /// counting.
    /// </summary>
    public void SelectChapter (int chapterNum) {

        ///This function sets the level number.
        PlayerPrefs.SetInt("LevelsDone", chapterNum - 1);
		myAudio.PlayOneShot (clickSound);
		LoadingDailog.gameObject.SetActive (true);
		StartCoroutine(Loading ("GamePlay"));

		///Show an interstitial advertisement on mobile when ads are not removed.

		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
			// Ads show only while this key reads 0, which includes the case where it was never
			// saved.
			if ((PlayerPrefs.GetInt ("jetman.police.simulator_rds")) == 0) 
			{
				ConsoliAds.Instance.ShowInterstitial (1);
			}
		}


	}

	public void GoBack ()
	{
		myAudio.PlayOneShot (clickSound);
		LoadingDailog.gameObject.SetActive (true);
		StartCoroutine (Loading ("MainSelection"));
	}


	/// <summary>
	/// The fixed four-second wait comes before LoadSceneAsync, so the loading filler gets no
	/// updates during that time. Yielding the operation resumes the coroutine once loading
	/// completes.
	/// </summary>
	IEnumerator Loading (string LevelName)
	{
		yield return new WaitForSeconds (4);

		asyncLevelLoad = SceneManager.LoadSceneAsync(LevelName);
		yield return asyncLevelLoad;
	}
}
