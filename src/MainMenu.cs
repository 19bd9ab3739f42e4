/*
 * Runs the main menu and holds the static choices the gameplay scene reads: level number, sound
 * state, mode and the isNext flag. Start syncs the sound buttons to the listener volume, opens
 * child 2 instead of child 1 when returning through Next, and shows the saved coins. MenuSelection
 * takes a button string, trims and lower-cases it, and then switches panels by child index, sets
 * values, or starts load_Loading. load_Loading waits, shows an interstitial, swaps child 2 for
 * child 0 and shows banners.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	public enum mode
	{
		checkpoint,
		challenging,
		free
	}
	/// <summary>
	/// levelNo is 1-based, and other scripts index arrays with levelNo-1. soundNo is 0 for muted
	/// and 1 for full volume.
	/// </summary>
	public static int levelNo, soundNo, controlNo, carNumber;
	private AsyncOperation myAsync;
	public GameObject SoundOn, SoundOff, adLoading;
	public static mode myMode;
	public static bool isNext;
	public Text myDollars;
	static Dictionary<string, int> dt;
	// Start is called before the first frame update
	void Start()
	{
		Time.timeScale = 1;

		// Reset to 1 on every menu entry.
		carNumber = 1;


		// A volume other than exactly 0 or 1 matches neither branch, so soundNo and both sound
		// buttons stay as they were.
		if (AudioListener.volume == 0)
		{
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
			soundNo = 0;
		}
		else if (AudioListener.volume == 1)
		{

			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
			soundNo = 1;
		}

		if (isNext)
		{
			transform.GetChild(2).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(false);
		}
		myDollars.text = PlayerPrefs.GetInt("dollars").ToString();

	}

	// Update is called once per frame
	void Update()
	{
		// While child 1 is showing, Escape opens child 3, the panel whose "yes" quits and whose
		// "no" returns to child 1.
		if (Input.GetKeyDown(KeyCode.Escape) && transform.GetChild(1).gameObject.activeInHierarchy)
		{
			transform.GetComponent<AudioSource>().Play();
			transform.GetChild(3).gameObject.SetActive(true);

		}
	}

	public void MenuSelection(string str)
	{
		// Trimming and lower-casing make " Level1 " and "level1" reach the same case.
		str = str.Trim();
		str = str.ToLower();
		transform.GetComponent<AudioSource>().Play();
		switch (str)
		{
			// Each level case stores levelNo for the next scene, starts the delayed load, shows
			// the ad-loading overlay and hides the top banner.
			case "level1":
				levelNo = 1;
				StartCoroutine(load_Loading());
				adLoading.SetActive(true);
				AdsManager.Instance.HideBannerTopLeft();

				break;
			case "level2":
				levelNo = 2;
				StartCoroutine(load_Loading());
				adLoading.SetActive(true);
				AdsManager.Instance.HideBannerTopLeft();
				break;
			case "level3":
				levelNo = 3;
				StartCoroutine(load_Loading());
				adLoading.SetActive(true);
				AdsManager.Instance.HideBannerTopLeft();
				break;
			case "level4":
				levelNo = 4;
				StartCoroutine(load_Loading());
				adLoading.SetActive(true);
				AdsManager.Instance.HideBannerTopLeft();
				break;
			case "level5":
				levelNo = 5;
				StartCoroutine(load_Loading());
				adLoading.SetActive(true);
				AdsManager.Instance.HideBannerTopLeft();
				break;
			case "level6":
				levelNo = 6;
				StartCoroutine(load_Loading());
				adLoading.SetActive(true);
				AdsManager.Instance.HideBannerTopLeft();
				break;
			case "level7":
				levelNo = 7;
				StartCoroutine(load_Loading());
				adLoading.SetActive(true);
				AdsManager.Instance.HideBannerTopLeft();
				break;
			case "level8":
				levelNo = 8;
				StartCoroutine(load_Loading());
				adLoading.SetActive(true);
				AdsManager.Instance.HideBannerTopLeft();
				break;
			case "level9":
				levelNo = 9;
				StartCoroutine(load_Loading());
				adLoading.SetActive(true);
				AdsManager.Instance.HideBannerTopLeft();
				break;
			case "level10":
				levelNo = 10;
				StartCoroutine(load_Loading());
				adLoading.SetActive(true);
				AdsManager.Instance.HideBannerTopLeft();
				break;
			case "play":
				transform.GetChild(1).gameObject.SetActive(false);
				transform.GetChild(2).gameObject.SetActive(true);
				break;

			case "backfromlevel":
				transform.GetChild(1).gameObject.SetActive(true);
				transform.GetChild(2).gameObject.SetActive(false);
				break;
			case "backfrommode":
				transform.GetChild(1).gameObject.SetActive(true);
				transform.GetChild(5).gameObject.SetActive(false);

				break;
			case "rateus":
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carservice.game");
				break;
			case "pp":
				Application.OpenURL("http://games.example/2018/09/privacy-policy-contents.html");
				break;
			case "more":
				break;

			// The case names follow the button pressed. "soundon" mutes and swaps to the SoundOff
			// object, and "soundoff" restores volume 1. GamePlay reapplies soundNo when a level
			// starts.
			case "soundon":
				AudioListener.volume = 0;
				soundNo = 0;
				SoundOn.SetActive(false);
				SoundOff.SetActive(true);
				break;
			case "soundoff":
				AudioListener.volume = 1;
				soundNo = 1;
				SoundOn.SetActive(true);
				SoundOff.SetActive(false);
				break;

			case "yes":
				Application.Quit();
				break;

			case "no":
				transform.GetChild(3).gameObject.SetActive(false);
				transform.GetChild(1).gameObject.SetActive(true);
				break;

			case "backfromcar":
				transform.GetChild(4).gameObject.SetActive(false);
				transform.GetChild(1).gameObject.SetActive(true);
				break;


			case "checkpoint":
				myMode = mode.checkpoint;
				transform.GetChild(3).gameObject.SetActive(true);
				transform.GetChild(5).gameObject.SetActive(false);
				break;

			case "challenging":
				myMode = mode.challenging;
				transform.GetChild(3).gameObject.SetActive(true);
				transform.GetChild(5).gameObject.SetActive(false);
				break;

			// Unlike the level cases, this starts loading without showing the ad-loading overlay.
			case "free":
				myMode = mode.free;
				transform.GetChild(6).gameObject.SetActive(false);
				StartCoroutine(load_Loading());
				break;

			case "quit":
				if (transform.GetChild(1).gameObject.activeInHierarchy)
				{
					transform.GetComponent<AudioSource>().Play();
					transform.GetChild(1).gameObject.SetActive(false);
					transform.GetChild(3).gameObject.SetActive(true);
					AdsManager.Instance.Exit();
				}
				break;
		}
	}
	IEnumerator load_Loading()
	{
		// The delays give the interstitial time to load and show before the panels switch; only
		// after it is child 2 hidden and child 0 shown.
		yield return new WaitForSeconds(2f);
		AdsManager.Instance.ShowInterstitial();
		yield return new WaitForSeconds(0.1f);
		adLoading.SetActive(false);
		transform.GetChild(2).gameObject.SetActive(false);
		transform.GetChild(0).gameObject.SetActive(true);

		AdsManager.Instance.ShowBannerTopLeft();
		AdsManager.Instance.ShowBannerBottomLeftLarge();
	}
}
