using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gameplay HUD on the GameManager object: landing texts, fades, fuel bar, damage flash, civilian
/// kill cash and the mission-complete and mission-failed screens.
/// </summary>
public class UIManager : MonoBehaviour {

	public GameObject[] landingText;
	public GameObject landingInstructionPanel;
	public GameObject GamePlay_Bg;
	public GameObject fadeInScreen;
	public Image fuelFillbar;
	public GameObject damageSprite;
	public GameObject levelCompletePanel;
	public GameObject levelFailedPanel;
	public AudioSource myAudio;
	public AudioClip clickSound;

	bool rewarded;

	public void EnableDamageSprite()
	{
		damageSprite.SetActive(true);
		Invoke("DisableDamageSprite", 0.3f);
	}

	void DisableDamageSprite()
	{
		damageSprite.SetActive(false);
	}

	public void AddCivilianKillCash(int cash)
	{
		PlayerPrefs.SetInt("CashReward", PlayerPrefs.GetInt("CashReward") + cash);
	}

	/// <summary>
	/// Shows the complete or failed screen after delay. The first completion pays the level's cash
	/// reward and unlocks the next level's button; later calls only show the screen.
	/// </summary>
	public IEnumerator GameOverUI(bool complete, float delay)
	{
		yield return new WaitForSeconds(delay);
		if (!complete)
		{
			levelFailedPanel.SetActive(true);
			yield break;
		}
		levelCompletePanel.SetActive(true);
		if (!rewarded)
		{
			rewarded = true;
			AddCivilianKillCash(GameManager.instance.levelStatsRef.cashReward);
			PlayerPrefs.SetInt("lv" + (GameManager.instance.levelNum + 1), 1);
		}
	}
}
