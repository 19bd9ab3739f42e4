/*
 * Runs an oil-change level for the car it is attached to. Hitting the object tagged "oil" snaps
 * the car to oilChangePos, freezes it and charges 13 coins from CoinsCollecter. With enough coins,
 * loadOilChange plays a timed chain of animators, camera switches and a filling slider, then saves
 * the count and opens the complete panel; otherwise the fail panel opens. Both endings start
 * LoadAd, which ends by setting Time.timeScale to 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript2 : MonoBehaviour
{

    public GameObject oilChangePos;
    public GameObject parkingPrefab;
    public GameObject carsplash;
    public Animator jeck;
    public Animator oilTray;
    public Animator innerOil;
    public Animator cam;
    public Animator oilFill;
    public Animator bont;
    public GameObject camMain;
    public GameObject cam2;
    public GameObject slider;
    public GameObject MyBont;
    public Slider oil;
    public GameObject LevelCompletePanel;
    public GameObject levelFailPanel;
    public GameObject dollarsPayPanel;
    public GameObject dontEnoughCoinsPanel;
    public GameObject adLoading;
    public Text failReason;
    public Text dollarsText;
    // Start is called before the first frame update
    void Start()
    {
        GamePlay.Instance.engineOnButton.SetActive(true);
        // Starts the slider empty on a 0 to 100 range, which FixedUpdate then fills.
        oil.maxValue = 100;
        oil.value = oil.minValue;
    }
    private void FixedUpdate()
    {
        if (oil.isActiveAndEnabled)
        {
            // Inside FixedUpdate Time.deltaTime is the fixed step, so this adds 20 per second and
            // takes 0 to 100 in 5 seconds, but only while the slider is active and enabled.
            oil.value += 20 * Time.deltaTime;
        }
    }
    /// <summary>
    /// Returning IEnumerator makes Unity run this collision message as a coroutine, so the waits
    /// below don't stall the frame.
    /// </summary>
    IEnumerator OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("oil"))
        {
            col.gameObject.SetActive(false);
            parkingPrefab.SetActive(false);
            transform.position = oilChangePos.transform.position;
            transform.rotation = oilChangePos.transform.rotation;
            // Being kinematic with canControl false keeps the car still at the service spot while
            // the panels show.
            transform.GetComponent<Rigidbody>().isKinematic = true;
            transform.GetComponent<RCC_CarControllerV3>().canControl = false;

           
            if (CoinsCollecter.Instance.counter >= 13)
            {
                dollarsText.text = "you will have to pay 13 coins.";
                dollarsPayPanel.SetActive(true);
                yield return new WaitForSeconds(2);
                dollarsPayPanel.SetActive(false);
                // StartCoroutine runs loadOilChange up to its first wait before returning, and
                // only then are the 13 coins taken; 20 coins become 7, which is the value
                // loadOilChange later saves.
                StartCoroutine(loadOilChange());
                CoinsCollecter.Instance.counter -= 13;
            }

           else if (CoinsCollecter.Instance.counter <= 13 || PlayerPrefs.GetInt("dollars") <= 13)
            {
                transform.GetComponent<Rigidbody>().isKinematic = true;
                dontEnoughCoinsPanel.SetActive(true);
                yield return new WaitForSeconds(3);
                dontEnoughCoinsPanel.SetActive(false);
                failReason.text = "You didn't collect coins.";
                PlayerPrefs.SetInt("dollars", CoinsCollecter.Instance.counter);
                levelFailPanel.SetActive(true);
                StartCoroutine("LoadAd");
                adLoading.SetActive(true);
            }

        }

    }
    IEnumerator loadOilChange()
    {
        HideButtons.Instance.HideBtns();
        camMain.SetActive(false);
        cam2.SetActive(true);
        // From here the fixed waits add up to 40 seconds; setting an animator parameter to 1
        // starts a stage and setting it to 2 later reverses it.
        yield return new WaitForSeconds(2);
        transform.GetComponent < Rigidbody >().isKinematic = false;
        jeck.SetInteger("jeck",1);
        yield return new WaitForSeconds(3);
        cam.enabled = true;
        yield return new WaitForSeconds(3);
        oilTray.enabled = true;
        oilTray.SetInteger("oil",1);
        yield return new WaitForSeconds(5);
        carsplash.SetActive(true);
        yield return new WaitForSeconds(1);
        innerOil.enabled = true;
        yield return new WaitForSeconds(5);
        carsplash.SetActive(false);
        oilTray.SetInteger("oil",2);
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
        bont.SetInteger("bont",2);
        oilFill.SetInteger("fill",2);
        slider.SetActive(false);
        yield return new WaitForSeconds(3);
        transform.GetComponent<RCC_CarControllerV3>().canControl = true;
        jeck.SetInteger("jeck",2);
        // The count is written again after the 5 second wait, so a change to the counter during
        // that wait is saved too.
        PlayerPrefs.SetInt("dollars", CoinsCollecter.Instance.counter);
        yield return new WaitForSeconds(5);
        PlayerPrefs.SetInt("dollars", CoinsCollecter.Instance.counter);
        LevelCompletePanel.SetActive(true);
        StartCoroutine("LoadAd");
        adLoading.SetActive(true);



    }
    IEnumerator LoadAd()
    {
        // Waits use scaled time, so both run before the last line sets timeScale to 0 and freezes
        // gameplay behind the panel.
        yield return new WaitForSeconds(2);
        AdsManager.Instance.GamePlay();
        yield return new WaitForSeconds(0.2f);
        adLoading.SetActive(false);
        AdsManager.Instance.ShowBannerTopLeft();
        Time.timeScale = 0;
    }
}
