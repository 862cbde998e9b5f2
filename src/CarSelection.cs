/*
 * Drives a three-item jetpack selection screen. Counter, kept between 0 and 2 by the left and
 * right buttons, picks which figure is shown. Update redraws the coin total, price and buttons
 * every frame from that counter and from ownership flags in PlayerPrefs. Buying with coins deducts
 * from the stored CashReward. Buying with money goes to the in-app controller. Back and next show
 * a loading dialog, wait four seconds, then load a scene asynchronously; FixedUpdate mirrors that
 * load's progress on the filler image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class CarSelection : MonoBehaviour
{
    public static CarSelection instance;
    [Space(5)]
    [Header("Buttons")]
    [SerializeField]
    public GameObject btnNext;
    public GameObject btnBuy;
    public GameObject locked;
    public GameObject rate_bar;
	public GameObject btnLeft;
	public GameObject btnRight;
	public GameObject Canvas;


    [Space(5)]
    [Header("Police Man")]
    [SerializeField]
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;


    [Space(5)]
    [Header("Panels")]
    [SerializeField]
    public GameObject unAableToPurchase;
    public GameObject purchasesccessfully;
    public GameObject buyPanel;

    [Space(5)]
    [Header("Others")]
	[SerializeField]
	public Text TotalCoins;
	public Text car_rates;
	public AudioClip clickSound;
	private AudioSource myAudio;
	public Transform LoadingDailog;
	public Image LoadingFiller;
	[HideInInspector]
	public AsyncOperation asyncLevelLoad;

	/// <summary>
	/// Index of the shown item. Item 0 needs no purchase, item 1 costs 5000 and item 2 costs 10000.
	/// </summary>
	public int Counter;
	int Total;
	int seeAdd;


	void Awake(){
		instance = this;
	}

    void Start()
    {
		// Restores normal time here in case the previous scene left the game paused.
		Time.timeScale = 1;
		Counter = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		myAudio = GetComponent<AudioSource> ();
        if (Counter == 0)
        {
			btnBuy.SetActive(false);
			locked.SetActive(false);
			btnNext.SetActive(true);
			btnLeft.SetActive (true);
			btnRight.SetActive (false);
            p1.SetActive(true);
            p2.SetActive(false);
			p3.SetActive (false);
        }
    }

	void FixedUpdate() {
		try {
			// asyncLevelLoad stays null until Loading has waited its four seconds, and progress
			// then runs from 0 to 1 as the filler amount.
			if(asyncLevelLoad != null){
				LoadingFiller.GetComponent<Image>().fillAmount = asyncLevelLoad.progress;
			}
		} catch (NullReferenceException) {
			Debug.Log ("Async not loaded!");
		}
	}

	void Update(){

		// Read every frame so coins spent in btn_buy, or granted elsewhere, show up immediately.
		Total = PlayerPrefs.GetInt ("CashReward");
		TotalCoins.text = Total.ToString ();

		// Item 0 is free and the first, so the left button is hidden and no price bar is shown.
		if (Counter == 0) {
			btnBuy.SetActive (false);
			locked.SetActive (false);
			btnNext.SetActive (true);
			rate_bar.SetActive (false);
			btnLeft.SetActive (false);
			btnRight.SetActive (true);
			p1.SetActive (true);
			p2.SetActive (false);
			p3.SetActive (false);
		}

		if (Counter == 1) {
			car_rates.text = 5000.ToString ();


			btnLeft.SetActive (true);
			btnRight.SetActive (true);
			p2.SetActive (true);
			p1.SetActive (false);
			p3.SetActive (false);
			// Either of the two flags marks the item as owned. Owned items show next; unowned ones
			// show buy, the lock and the price.
			if (PlayerPrefs.GetInt ("jetPack2") == 1 || PlayerPrefs.GetInt ("jetman.police.simulator_jetpack2") == 1) {
				btnBuy.SetActive (false);
				btnNext.SetActive (true);
				locked.SetActive (false);
				rate_bar.SetActive (false);
			} else {
				btnBuy.SetActive (true);
				btnNext.SetActive (false);
				locked.SetActive (true);
				rate_bar.SetActive (true);
			}
		}

		if (Counter == 2) {
			car_rates.text = 10000.ToString ();

			btnLeft.SetActive (true);
			btnRight.SetActive (false);
			p3.SetActive (true);
			p2.SetActive (false);
			p1.SetActive (false);
			if (PlayerPrefs.GetInt ("jetPack3") == 1 || PlayerPrefs.GetInt ("jetman.police.simulator_jetpack3") == 1) {
				btnBuy.SetActive (false);
				btnNext.SetActive (true);
				locked.SetActive (false);
				rate_bar.SetActive (false);
			} else {
				btnBuy.SetActive (true);
				btnNext.SetActive (false);
				locked.SetActive (true);
				rate_bar.SetActive (true);
			}
		} 
	}

	public void btn_buy(){
		myAudio.PlayOneShot (clickSound);

		// Deducts only when the stored balance covers the price. Example: with 7000 coins, Counter
		// 1 leaves 2000, sets jetPack2 and shows the success panel. With 7000 coins, Counter 2
		// shows the failure panel instead.
		if (Counter == 1 && PlayerPrefs.GetInt("jetPack2") != 1) {
			int TotalReward = PlayerPrefs.GetInt ("CashReward");
            if (PlayerPrefs.GetInt ("CashReward") >= 5000) {
				TotalReward -= 5000;
				PlayerPrefs.SetInt ("CashReward", TotalReward);
				PlayerPrefs.SetInt ("jetPack2", 1);
				StartCoroutine ("my_method");

			} else {
				StartCoroutine ("my_method1");    
			}
		} 
		if(Counter==2 && PlayerPrefs.GetInt ("jetPack3")!= 1 ){
			int TotalReward = PlayerPrefs.GetInt ("CashReward");
			if (PlayerPrefs.GetInt ("CashReward") >= 10000) {
				TotalReward -= 10000;
				PlayerPrefs.SetInt ("CashReward", TotalReward);
				PlayerPrefs.SetInt ("jetPack3", 1);
				StartCoroutine ("my_method");   

			} else {
				StartCoroutine ("my_method1");    
			}
		}
	}

    /// <summary>
    /// Hands the purchase to the in-app controller with product 1 or 2, matching the shown item.
    /// </summary>
    public void buy_with_money() {
        myAudio.PlayOneShot(clickSound);

		if (Counter == 1 ) {
            GSF_InAppController.Instance.BuyInAppProduct(1);
        }
		if(Counter == 2 ){
			GSF_InAppController.Instance.BuyInAppProduct(2);
		}
    }

    public void buy_panel_disable() {
        StartCoroutine("my_method");   
    }

    /// <summary>
    /// Shows the success notice for two seconds, then closes both it and the buy panel.
    /// </summary>
    IEnumerator my_method() {
        purchasesccessfully.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        buyPanel.SetActive(false);
        purchasesccessfully.SetActive(false);
    }
    /// <summary>
    /// Shows the failure notice for two seconds, then hides it and reopens the buy panel so the
    /// player can choose again.
    /// </summary>
    IEnumerator my_method1() {
        unAableToPurchase.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        unAableToPurchase.SetActive(false);
        buyPanel.SetActive(true);
    }

    public void cancel_buy()
    {
        myAudio.PlayOneShot(clickSound);

        buyPanel.SetActive(false);
    }

    public void back() {
        myAudio.PlayOneShot (clickSound);
		// The canvas is switched to screen-space overlay before the loading dialog appears.
		Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		LoadingDailog.gameObject.SetActive (true);
		StartCoroutine (Loading ("Menu"));
        
    }

    public void next()
    {
        myAudio.PlayOneShot(clickSound);

		Canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
		LoadingDailog.gameObject.SetActive (true);
		StartCoroutine (Loading ("LevelSelection"));
		// On Android and iOS, an interstitial is shown only while that PlayerPrefs flag is 0, and
		// the scene load started above still proceeds.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (PlayerPrefs.GetInt ("jetman.police.simulator_rds") == 0) {
				ConsoliAds.Instance.ShowInterstitial(1);
			}
		}
    }

    /// <summary>
    /// Both arrows clamp Counter to the range 0 to 2; extra presses only play the click.
    /// </summary>
    public void CounterLeft(){
		myAudio.PlayOneShot(clickSound);
        if (Counter > 0){
			Counter --;
		}
    }
	public void CounterRight()
	{
		myAudio.PlayOneShot(clickSound);
		if (Counter < 2)
		{
			Counter ++;
		}
	}

	/// <summary>
	/// The scene starts loading only after a fixed four-second wait. asyncLevelLoad is assigned at
	/// that point so FixedUpdate can show progress.
	/// </summary>
	IEnumerator Loading(string LevelName){
		yield return new WaitForSeconds(4);
		asyncLevelLoad = SceneManager.LoadSceneAsync (LevelName);
		yield return asyncLevelLoad;
	}
}
