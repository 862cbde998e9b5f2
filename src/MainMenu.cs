/*
 * Runs the main menu. Start shows the saved coin total, resets the time scale, and either hides
 * the remove-ads button or shows a banner depending on a saved key. It also logs a progression
 * start event with GameAnalytics. Play loads the selection scene after a four-second delay and may
 * show an interstitial ad on mobile, while FixedUpdate mirrors the load progress into a fill
 * image. The other buttons start a purchase, open store pages or quit.
 */
using System.Collections;
using System.Collections.Generic;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	private static MainMenu instance = null;
	public AudioClip clickSound;

	AudioSource myAudio;

	public Transform LoadingDailog;

	public Image LoadingFiller;

	public GameObject menuPanel;
	public GameObject removeAddButton;
	public DailyBonus dailyBonus;

	public Text TotalCoins;
	int Total;

	[HideInInspector] public AsyncOperation asyncLevelLoad;


	private MainMenu()
	{

	}

	/// <summary>
	/// Returns the stored instance, which Start overwrites with this component.
	/// </summary>
	public static MainMenu Instance
	{
		get 
		{
			if (instance == null)
			{
				instance = new MainMenu();
			}
			return instance;
		}
	}


	// Use this for initialization
	void Start ()
	{

        Total = PlayerPrefs.GetInt ("CashReward");

        TotalCoins.text = Total.ToString ();

        instance = this;

		// Restores normal game speed in case a previous scene left time paused or scaled.
		Time.timeScale = 1;

		myAudio = GetComponent<AudioSource>();

		// The two checks on this key are exclusive: 1 hides the remove-ads button, while 0 (also
		// the default when unset) shows banner 0. Any other value does neither.
		if (PlayerPrefs.GetInt ("jetman.police.simulator_rds") == 1) 
		{
			removeAddButton.SetActive (false);
		}

		if ((PlayerPrefs.GetInt ("jetman.police.simulator_rds")) == 0) 
		{
			ConsoliAds.Instance.ShowBanner (0);

		}
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Start, "Menu");

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }
	void FixedUpdate()
	{
		try
		{

			if (asyncLevelLoad != null)
			{
				LoadingFiller.GetComponent<Image>().fillAmount = asyncLevelLoad.progress;

			}

		}
		catch (System.NullReferenceException)
		{
			Debug.Log("Async not loaded!");
		}
	}

	public void removeAddButtonDisable()
	{
		removeAddButton.SetActive (false);
	}

	public void PlayButton()
	{
		myAudio.PlayOneShot (clickSound);
		LoadingDailog.gameObject.SetActive (true);
		StartCoroutine (Loading ("MainSelection"));

		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			if ((PlayerPrefs.GetInt ("jetman.police.simulator_rds")) == 0)
			{
				ConsoliAds.Instance.ShowInterstitial (0);

			}
		}

	}

	public void RemoveAdsButton()
	{
		myAudio.PlayOneShot (clickSound);
		// Requests product index 0 from the in-app purchase controller.
		GSF_InAppController.Instance.BuyInAppProduct (0);

	}
	public void MoreGamesButton()
	{
		myAudio.PlayOneShot (clickSound);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Garderix+Studio+Inc");
	}
	public void RateUsButton()
	{
		myAudio.PlayOneShot (clickSound);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.garderix.jetman.police.simulator");
    }


    public void yes()
	{
		myAudio.PlayOneShot (clickSound);
		// Application.Quit has no effect when running in the editor.
		Application.Quit ();
	}

	IEnumerator Loading (string LevelName)
	{
		yield return new WaitForSeconds (4);
		asyncLevelLoad = SceneManager.LoadSceneAsync(LevelName);
		yield return asyncLevelLoad;
	}
}
