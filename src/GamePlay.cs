/*
 * Runs the in-level menu and state for the gameplay scene. Start applies the sound choice carried
 * in MainMenu.soundNo, shows or hides the power slider by MainMenu.levelNo, and hides banners.
 * Pause and LevelFail show a panel and start LoadAd, which waits, shows an ad and banner, then
 * freezes time. Resume restores time, while Restart, Menu and Next reload scenes. EngineOn hands
 * control to the car tagged "Player".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class GamePlay : MonoBehaviour
{
	public GameObject pausePanel, levelFailPanel, powerSlider, engineOnButton, adLoading;
	public AudioSource startEngine;
	public static GamePlay Instance;

    // Start is called before the first frame update
    void Start()
    {
		Instance = this;
		// Cleared here so that only a fresh Next() makes the menu open on level selection.
		MainMenu.isNext = false;
		Time.timeScale = 1;

		if (MainMenu.soundNo == 0)
		{
			AudioListener.volume = 0;
		}
		if (MainMenu.soundNo == 1)
		{
			AudioListener.volume = 1;
		}
		loadPower();

		AdsManager.Instance.HideBannerTopLeft();
		AdsManager.Instance.HideBannerBottomLeftLarge();
	}

	public void Pause()
	{
		transform.GetComponent<AudioSource>().Play();
		pausePanel.SetActive(true);
		StartCoroutine("LoadAd");
		adLoading.SetActive(true);

	}
	public void Resume()
	{
		transform.GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		pausePanel.SetActive(false);
		AdsManager.Instance.HideBannerTopLeft();

	}

	public void Restart()
	{
		transform.GetComponent<AudioSource>().Play();
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

	}
	public void Menu()
	{
		transform.GetComponent<AudioSource>().Play();
		Loading1.isAds = true;
		SceneManager.LoadScene(0);

	}
	public void Next()
	{
		transform.GetComponent<AudioSource>().Play();
		MainMenu.isNext = true;
		SceneManager.LoadScene(0);

	}

	public void LevelFail()
	{
		levelFailPanel.SetActive(true);
		StartCoroutine("LoadAd");
		adLoading.SetActive(true);

	}

	IEnumerator LoadAd()
	{
		yield return new WaitForSeconds(2f);
		AdsManager.Instance.GamePlay();
		yield return new WaitForSeconds(0.2f);
		adLoading.SetActive(false);

		AdsManager.Instance.ShowBannerTopLeft();
		// Freezing comes last because the WaitForSeconds calls above run on scaled time and would
		// never finish if timeScale were already 0.
		Time.timeScale = 0;
	}

	private void loadPower()
	{
		if (MainMenu.levelNo == 1 || MainMenu.levelNo == 2 || MainMenu.levelNo == 3 || MainMenu.levelNo == 5 || MainMenu.levelNo == 8 || MainMenu.levelNo == 9)
		{
			powerSlider.SetActive(false);
		}
		else
		{
			powerSlider.SetActive(true);
		}
	}

	public void EngineOn()
	{
		startEngine.Play();
		engineOnButton.SetActive(false);
		GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().canControl = true;

	}
}
