/*
 * Runs a two-stage service level paid from the saved "dollars" coins. The "front" trigger charges
 * 15 coins and runs loadPetrolFill, which shows the petrol slider for 5 seconds, frees the car,
 * reveals parkingPrefab and switches the minimap marker. The "oil" collision then charges 16 coins
 * and runs loadEngineOil, a 40-second oil-change sequence that ends on the complete panel. Lacking
 * coins at either stop, or touching "hardle", shows the fail panel, and every ending calls LoadAd,
 * which pauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript6 : MonoBehaviour
{
    public GameObject oilChangePos, carsplash;
    public Animator jeck, oilTray, innerOil, cam, oilFill, bont;
    public GameObject camMain, cam2, slider, MyBont;
    public Slider oil, petrol;
    public GameObject parkingPrefab;
    public GameObject petrolParkingPrefab;
    public GameObject petrolSlider;
    public bl_MiniMapItem[] mapItems;
    public GameObject LevelCompletePanel;
    public GameObject levelFailPanel;
    public GameObject dollarsPayPanel;
    public GameObject dontEnoughCoinsPanel;
    public GameObject adLoading;
    public Text failReason;
    public Text dollarsText;
    public Text coins;

    // Start is called before the first frame update
    void Start()
    {
        // parkingPrefab stays hidden until loadPetrolFill shows it again.
        parkingPrefab.SetActive(false);
        oil.maxValue = 100;
        oil.value = oil.minValue;
        petrol.maxValue = 100;
        petrol.value = petrol.minValue;
        GamePlay.Instance.engineOnButton.SetActive(true);
    }
    /// <summary>
    /// Both sliders gain 20 per second only while active, so each reaches 100 after 5 seconds; the
    /// coin text is also refreshed every physics step.
    /// </summary>
    private void FixedUpdate()
    {
        coins.text = PlayerPrefs.GetInt("dollars").ToString();
        if (oil.isActiveAndEnabled)
        {
            oil.value += 20 * Time.deltaTime;
        }
        if (petrol.isActiveAndEnabled)
        {
            petrol.value += 20 * Time.deltaTime;
        }
    }

    IEnumerator OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("oil"))
        {
            col.gameObject.SetActive(false);
            parkingPrefab.SetActive(false);
            transform.GetComponent<Rigidbody>().isKinematic = true;
            transform.GetComponent<RCC_CarControllerV3>().canControl = false;
            transform.position = oilChangePos.transform.position;
            transform.rotation = oilChangePos.transform.rotation;
            // With exactly 16 coins the fee leaves 0; with 15 or fewer the else-if runs, as it is
            // true whenever this test fails.
            if (PlayerPrefs.GetInt("dollars") >=16)
            {
                dollarsText.text = "you will have to pay 16 coins.";
                dollarsPayPanel.SetActive(true);
                yield return new WaitForSeconds(2);
                dollarsPayPanel.SetActive(false);
                // The fee is written straight to PlayerPrefs after loadEngineOil reaches its first
                // wait, so that sequence needs no save of its own.
                StartCoroutine(loadEngineOil());
                PlayerPrefs.SetInt("dollars", PlayerPrefs.GetInt("dollars") - 16);
            }
            else if (PlayerPrefs.GetInt("dollars") <= 16)
            {
                dollarsText.text = "you will have to pay 16 coins.";
                transform.GetComponent<Rigidbody>().isKinematic = true;
                dontEnoughCoinsPanel.SetActive(true);
                yield return new WaitForSeconds(3);
                dontEnoughCoinsPanel.SetActive(false);
                failReason.text = "You didn't collect coins.";
                PlayerPrefs.SetInt("dollars", PlayerPrefs.GetInt("dollars"));
                StartCoroutine("LoadAd");
                adLoading.SetActive(true);
                levelFailPanel.SetActive(true);
            }

        }
        

    }
    /// <summary>
    /// Unlike the collision handler, this stop only makes the car kinematic and leaves canControl
    /// as it was.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("front"))
        {
            col.gameObject.SetActive(false);
            transform.GetComponent<Rigidbody>().isKinematic = true;
            petrolParkingPrefab.SetActive(false);
            if (PlayerPrefs.GetInt("dollars") >= 15)
            {
                dollarsPayPanel.SetActive(true);
                yield return new WaitForSeconds(2);
                dollarsPayPanel.SetActive(false);
                // The 15 coins come off after loadPetrolFill starts; 20 saved coins become 5,
                // which is then too few for the 16-coin oil stage.
                StartCoroutine(loadPetrolFill());
                PlayerPrefs.SetInt("dollars", PlayerPrefs.GetInt("dollars") - 15);
            }
            else if (PlayerPrefs.GetInt("dollars") <= 15)
            {
                transform.GetComponent<Rigidbody>().isKinematic = true;
                dontEnoughCoinsPanel.SetActive(true);
                yield return new WaitForSeconds(3);
                dontEnoughCoinsPanel.SetActive(false);
                failReason.text = "You didn't collect coins.";
                PlayerPrefs.SetInt("dollars", PlayerPrefs.GetInt("dollars"));
                StartCoroutine("LoadAd");            
                adLoading.SetActive(true);
                levelFailPanel.SetActive(true);

            }

        }
        if (col.gameObject.CompareTag("hardle"))
        {
            StartCoroutine("LoadAd");
            adLoading.SetActive(true);
            levelFailPanel.SetActive(true);
        }

    }
    IEnumerator loadPetrolFill()
    {   
        // The 5-second wait equals the time FixedUpdate needs to take an active petrol slider from
        // 0 to 100.
        petrolSlider.SetActive(true);
        yield return new WaitForSeconds(5);
        petrolSlider.SetActive(false);
        transform.GetComponent<Rigidbody>().isKinematic = false;
        parkingPrefab.SetActive(true);
        // Removes the first minimap marker and enables the second, so mapItems needs at least two
        // entries.
        Destroy(mapItems[0]);
        mapItems[1].enabled = true;
    }
    IEnumerator loadEngineOil()
    {
        camMain.SetActive(false);
        cam2.SetActive(true);
        HideButtons.Instance.HideBtns();
        // From here the fixed waits total 40 seconds; isKinematic is cleared after the first 2,
        // while canControl stays false until near the end.
        yield return new WaitForSeconds(2);
       transform.GetComponent<Rigidbody>().isKinematic = false;
       jeck.SetInteger("jeck", 1);
       yield return new WaitForSeconds(3);
       cam.enabled = true;
       yield return new WaitForSeconds(3);
       oilTray.enabled = true;
       oilTray.SetInteger("oil", 1);
       yield return new WaitForSeconds(5);
       carsplash.SetActive(true);
       yield return new WaitForSeconds(1);
       innerOil.enabled = true;
       yield return new WaitForSeconds(5);
       carsplash.SetActive(false);
       oilTray.SetInteger("oil", 2);
       yield return new WaitForSeconds(5);
       camMain.SetActive(true);
       cam2.SetActive(false);
       oilFill.SetInteger("fill", 1);
       MyBont.SetActive(true);
       bont.SetInteger("bont", 1);
       yield return new WaitForSeconds(5);
       slider.SetActive(true);
       yield return new WaitForSeconds(3);
       MyBont.SetActive(false);
       bont.SetInteger("bont", 2);
       oilFill.SetInteger("fill", 2);
       slider.SetActive(false);
       yield return new WaitForSeconds(3);
       transform.GetComponent<RCC_CarControllerV3>().canControl = true;
       jeck.SetInteger("jeck", 2);
        // A final 5-second pause comes before LoadAd starts and the complete panel shows.
        yield return new WaitForSeconds(5);
        StartCoroutine("LoadAd");
        adLoading.SetActive(true);
        LevelCompletePanel.SetActive(true);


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
