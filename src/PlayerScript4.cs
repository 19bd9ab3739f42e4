/*
 * Runs a coin-pickup level. The counter starts from the saved "dollars" value, each "dollar"
 * trigger hides the coin, plays a sound and adds one, and Update shows the count every frame.
 * Reaching "end" calls complete, which saves the counter; hitting "hardle" opens the fail panel
 * without saving, so that run's pickups are not stored. Both paths pause the game through LoadAd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript4 : MonoBehaviour
{
    public static PlayerScript4 Instance;
    public Text coinsCollection;
    private int counter;
    public GameObject LevelCompletePanel;
    public GameObject levelFailPanel;
    public GameObject adLoading;
    public AudioSource pick;

    // Start is called before the first frame update
    void Start()
    {
        counter = PlayerPrefs.GetInt("dollars");
        // Instance is set only in Start, so it is null for any script that reads it earlier.
        Instance = this;
        GamePlay.Instance.engineOnButton.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        coinsCollection.text = counter.ToString();
    }
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("dollar"))
        {
            col.gameObject.SetActive(false);
            pick.Play();
            counter++;
        }

        if (col.gameObject.CompareTag("end"))
        {
            complete();
        }
        if (col.gameObject.CompareTag("hardle"))
        {
            levelFailPanel.SetActive(true);
            StartCoroutine("LoadAd");
            adLoading.SetActive(true);
        }
    }
    public void complete()
    {
        PlayerPrefs.SetInt("dollars", counter);
        LevelCompletePanel.SetActive(true);
        StartCoroutine("LoadAd");
        adLoading.SetActive(true);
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
