/*
 * Plays a one-time intro cutscene and then hands control to the gameplay objects. Awake reads a
 * saved flag. On the first run it sets the flag, switches the gameplay objects off and starts a
 * timed coroutine that steps through four scene objects and three captions. On later runs it goes
 * straight to the gameplay state. Skip stops the coroutine and applies the same end state that the
 * coroutine applies after its last wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroAnimation : MonoBehaviour
{ 
    public static IntroAnimation instance;

    [Header("Intro Text")]
    [SerializeField] public GameObject Text1;
    public GameObject Text2;
    public GameObject Text3;

    [Header("Defult Off")]
    [SerializeField] public GameObject Aicontroller;
    public GameObject CanvasForStartInstruction;
    public GameObject Canvas;
    public GameObject MainCamera;
    public GameObject GameManager1;

    [Header("Scenes")]
    [SerializeField] public GameObject Scene1;
    public GameObject Scene2;
    public GameObject Scene3;
    public GameObject Scene4;

    [Header("UI Related")]
    [SerializeField] public GameObject btnSkip;
    public GameObject introCanvas;
    public GameObject wholeData;

    private void Awake()
    {
        instance = this;

        // A missing key reads as 0. The flag is only set to 1 in the next block, so this block
        // cannot also fire during the same Awake.
        if (PlayerPrefs.GetInt("IntroAnimation") == 1)
        {
            StopAllCoroutines();
            wholeData.SetActive(false);
            Aicontroller.SetActive(true);
            CanvasForStartInstruction.SetActive(true);
            Canvas.GetComponent<GameUI>().enabled = true;
            MainCamera.SetActive(true);
            GameManager1.SetActive(true);
            introCanvas.SetActive(false);
        }

        // This block must come after the one above. If the two were swapped, a first run would set
        // the flag and then fall into the 1 branch, skipping the intro.
        if (PlayerPrefs.GetInt("IntroAnimation") == 0)
        {
            PlayerPrefs.SetInt("IntroAnimation", 1);
            Aicontroller.SetActive(false);
            CanvasForStartInstruction.SetActive(false);
            Canvas.GetComponent<Canvas>().enabled = false;
            Canvas.GetComponent<GameUI>().enabled = false;
            MainCamera.SetActive(false);
            GameManager1.SetActive(false);
            StartCoroutine(CarDrivingCamerasControl());
        }
    }
   
    /// <summary>
    /// The whole sequence takes 4 + 5 + 2 + 4 = 15 seconds. Text2 stays up across both Scene2 and
    /// Scene3, which is 7 seconds.
    /// </summary>
    IEnumerator CarDrivingCamerasControl()
    {

        Scene1.SetActive(true);
        Text1.SetActive(true);
        yield return new WaitForSeconds(4f);

        Text1.SetActive(false);
        Text2.SetActive(true);
        Scene1.SetActive(false);
        Scene2.SetActive(true) ;

        yield return new WaitForSeconds(5f);

        Scene2.SetActive(false);
        Scene3.SetActive(true);

        yield return new WaitForSeconds(2f);

        Text2.SetActive(false);
        Text3.SetActive(true);
        Scene3.SetActive(false);
        Scene4.SetActive(true);

        yield return new WaitForSeconds(4f);

        Scene4.SetActive(false);
        wholeData.SetActive(false);
        Aicontroller.SetActive(true);
        CanvasForStartInstruction.SetActive(true);
        Canvas.GetComponent<GameUI>().enabled = true;
        MainCamera.SetActive(true);
        GameManager1.SetActive(true);
        introCanvas.SetActive(false);
    }
    public void Skip()
    {
        // Stops the cutscene coroutine so it can no longer turn scene and caption objects on after
        // the skip.
        StopAllCoroutines();

        wholeData.SetActive(false);
        Aicontroller.SetActive(true);
        CanvasForStartInstruction.SetActive(true);
        Canvas.GetComponent<GameUI>().enabled = true;
        MainCamera.SetActive(true);
        GameManager1.SetActive(true);
        introCanvas.SetActive(false);
    }
}
