/*
 * Runs a splash screen: it reports a GameAnalytics progression start for "Splash", then loads the
 * scene named Menu after mPlaySceneInSeconds seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;


public class StartNextScene : MonoBehaviour {
	public int mNextScene=1;
	public float mPlaySceneInSeconds = 6.0f;
     
	// Use this for initialization
	void Start () 
    {
        GameAnalytics.NewProgressionEvent (GAProgressionStatus.Start, "Splash");
		StartCoroutine (PlayScene());
	}
	
	IEnumerator PlayScene()
    {
		yield return new WaitForSeconds( mPlaySceneInSeconds );
        SceneManager.LoadScene("Menu");
	}
}
