/*
 * Runs a repaint level paid from the saved "dollars" coins, which are shown every frame. The
 * "shutter" trigger opens the shutter, and the "end" trigger parks the car at ColorPoint and
 * charges 15 coins. Paying runs loadChangeColor, which swaps the material to tex2, hands control
 * back, shows parkingArea and switches the minimap marker. The "front" trigger then opens the
 * complete panel, too few coins opens the fail panel, and both endings pause the game through
 * LoadAd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript8 : MonoBehaviour
{
    public Animator Shutter;
    public GameObject ColorPoint;

    public GameObject parkingArea;
    public bl_MiniMapItem[] mapItems;
    public GameObject MainCam;
    public GameObject Cam2;
    public Material mymaterial;
    public Texture tex1, tex2;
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
        parkingArea.SetActive(false);
        // loadChangeColor writes tex2 onto the material itself, so Start puts tex1 back at the
        // beginning of each run.
        mymaterial.mainTexture = tex1;
        GamePlay.Instance.engineOnButton.SetActive(true);
    }
    private void Update()
    {
        coins.text = PlayerPrefs.GetInt("dollars").ToString();
    }
    IEnumerator OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("shutter"))
        {
            col.gameObject.SetActive(false);
            Shutter.SetInteger("shutter", 1);
        }
        if (col.gameObject.CompareTag("end"))
        {
            col.gameObject.SetActive(false);
            transform.GetComponent<RCC_CarControllerV3>().canControl = false;
            transform.GetComponent<Rigidbody>().isKinematic = true;
            transform.position = ColorPoint.transform.position;
            transform.rotation = ColorPoint.transform.rotation;


            // Exactly 15 coins pays and leaves 0; the else-if handles 14 or fewer.
            if (PlayerPrefs.GetInt("dollars") >= 15)
            {
                dollarsText.text = "you will have to pay 15 coins.";
                dollarsPayPanel.SetActive(true);
                yield return new WaitForSeconds(2);
                dollarsPayPanel.SetActive(false);
                StartCoroutine(loadChangeColor());
                // The fee goes straight to PlayerPrefs, so the "front" branch needs no save of its
                // own.
                PlayerPrefs.SetInt("dollars", PlayerPrefs.GetInt("dollars") - 15);
            }
            else if (PlayerPrefs.GetInt("dollars") <= 15)
            {
                dollarsText.text = "you will have to pay 15 coins.";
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
        // The "front" collider is left active, unlike the ones in the other two blocks.
        if (col.gameObject.CompareTag("front"))
        {
            print("Level is completed");
            StartCoroutine("LoadAd");
            adLoading.SetActive(true);
            LevelCompletePanel.SetActive(true);
        }

    }
    IEnumerator loadChangeColor()
    {
        // Cam2 shows the car for 12 seconds: the texture swaps after 4, the shutter returns to
        // state 1 after 9, and control and physics come back after 12.
        Shutter.SetInteger("shutter", 2);
        MainCam.SetActive(false);
        Cam2.SetActive(true);
        yield return new WaitForSeconds(4);
        mymaterial.mainTexture = tex2;
        yield return new WaitForSeconds(5);
        Shutter.SetInteger("shutter", 1);
        yield return new WaitForSeconds(3);
        MainCam.SetActive(true);
        Cam2.SetActive(false);
        transform.GetComponent<RCC_CarControllerV3>().canControl = true;
        transform.GetComponent<Rigidbody>().isKinematic = false;
        parkingArea.SetActive(true);

        // Needs at least two mapItems; the first marker is removed and the second enabled.
        Destroy(mapItems[0]);
        mapItems[1].enabled = true;

    }
    IEnumerator LoadAd()
    {
        // The 2.2 seconds of waits use scaled time, so they finish before the last line sets
        // timeScale to 0.
        yield return new WaitForSeconds(2);
        AdsManager.Instance.GamePlay();
        yield return new WaitForSeconds(0.2f);
        adLoading.SetActive(false);
       AdsManager.Instance.ShowBannerTopLeft();
        Time.timeScale = 0;
    }
}
