/*
 * Runs a car-wash level whose coins live in PlayerPrefs "dollars" and are shown every frame. The
 * "inwash" trigger takes control away and charges 12 coins, and paying sets engineOn and shows the
 * engine button. EngineOnOff then moves the car to pointOfCar and starts the washer, and 12
 * seconds later engineOnPanel appears. EngineOnOnly returns control and opens the complete panel
 * after 3 seconds. Too few coins, or the "end" trigger, ends the level through LoadAd, which
 * pauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript5 : MonoBehaviour
{
    public GameObject pointOfCar, EngineOffPanel, engineOnPanel, EngineButton, EngineOffButton;
    public GameObject LevelCompletePanel;
    public GameObject levelFailPanel;
    public Material myMaterial;
    public Texture tex1, tex2;
    public GameObject dollarsPayPanel;
    public GameObject dontEnoughCoinsPanel;
    public GameObject adLoading;
    public Text levelFailReason;
    public Text dollarsText;
    public Text coins;
    /// <summary>
    /// Links payment to EngineOnOff: it is true only after paying and cleared once the wash starts,
    /// so further presses do nothing.
    /// </summary>
    private bool engineOn;
    // Start is called before the first frame update
    void Start()
    {
        myMaterial.mainTexture = tex1;
        engineOn = false;
        GamePlay.Instance.engineOnButton.SetActive(true);
        StartCoroutine(loadDirtyTexture());
    }

    // Update is called once per frame
    void Update()
    {
        coins.text = PlayerPrefs.GetInt("dollars").ToString();
    }
    IEnumerator OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("inwash"))
        {
            col.gameObject.SetActive(false);
            transform.GetComponent<RCC_CarControllerV3 >().canControl = false;
            // Exactly 12 coins pays and leaves 0; with 11 or fewer this test fails and the else-if
            // below, then always true, runs.
            if (PlayerPrefs.GetInt("dollars")>=12)
            {
                dollarsText.text = "you will have to pay 12 coins.";
                dollarsPayPanel.SetActive(true);
                yield return new WaitForSeconds(2);
                dollarsPayPanel.SetActive(false);
                dollarsPayPanel.SetActive(false);
                EngineButton.SetActive(true);
                EngineOffPanel.SetActive(true);
                engineOn = true;
                // The fee goes straight to PlayerPrefs, so the Update display shows the lower
                // count on the next frame.
                PlayerPrefs.SetInt("dollars",PlayerPrefs.GetInt("dollars")-12);
            }
            else if (PlayerPrefs.GetInt("dollars") <= 12)
            {
                dollarsText.text = "you will have to pay 12 coins.";
                dontEnoughCoinsPanel.SetActive(true);
                yield return new WaitForSeconds(3);
                dontEnoughCoinsPanel.SetActive(false);
                levelFailReason.text = "You didn't collect coins.";
                PlayerPrefs.SetInt("dollars",PlayerPrefs.GetInt("dollars"));
                levelFailPanel.SetActive(true);
                StartCoroutine("LoadAd");
                adLoading.SetActive(true);
            }

        }

       if(col.gameObject.CompareTag("end"))
        {
            LevelCompletePanel.SetActive(true);
            StartCoroutine("LoadAd");
            adLoading.SetActive(true);
        }


    }
    public void EngineOnOff()
    {
        print("khul ja sim sim" + engineOn);
        if (engineOn )
        {
            EngineOffPanel.SetActive(false);
            EngineButton.SetActive(false);
            // canControl stays false from the inwash trigger until EngineOnOnly, so the car holds
            // this spot during the wash.
            transform.position = pointOfCar.transform.position;
            transform.rotation = pointOfCar.transform.rotation;
            WashMachineController.Instance.PlayWashing();
            engineOn = false;
            StartCoroutine(loadEngineOn());
        }
    }

    public void EngineOnOnly()
    {
        transform.GetComponent<RCC_CarControllerV3>().canControl = true;
        EngineOffButton.SetActive(false);
        engineOnPanel.SetActive(false);

        StartCoroutine(loadComplete());

    }
    IEnumerator loadEngineOn()
    {
        yield return new WaitForSeconds(12);
        EngineOffButton.SetActive(true);
        engineOnPanel.SetActive(true);
    }
    IEnumerator loadComplete()
    {
        yield return new WaitForSeconds(3);
        LevelCompletePanel.SetActive(true);
        StartCoroutine("LoadAd");
        adLoading.SetActive(true);

    }
    IEnumerator loadDirtyTexture()
    {
        // The car shows tex1 for its first 3 seconds, then tex2; nothing here sets tex1 again
        // later.
        yield return new WaitForSeconds(3);
        myMaterial.mainTexture = tex2;


    }
    IEnumerator LoadAd()
    {
        yield return new WaitForSeconds(2);
        AdsManager.Instance.GamePlay();
        yield return new WaitForSeconds(0.2f);
         adLoading.SetActive(false);
         AdsManager.Instance.ShowBannerTopLeft();
        Time.timeScale = 0;
    }

}
