/*
 * Drives one level's sequence for the player car through trigger tags and timed coroutines. Coins
 * start from the saved "dollars" value and grow on "dollar" pickups. The route runs from an intro
 * animation to the engine button, a fuel stop paid with 15 coins, a wash stop paid with 10 coins
 * and EngineOnOff, a "pick" teleport and the "end" gate. Each stage destroys one mapItems marker
 * and enables the next. A failure shows the fail panel and runs LoadAd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerScript : MonoBehaviour
{
	public Animator Gate1, Gate2, Bachi, Bacha;
	public GameObject BachiObj;
	public GameObject carPos2;
	public GameObject feul;
	public Text Coins, levelFailReason, dollarsText;
	public AudioSource coinPickSound;
	public man obj;
	public GameObject PivotOfWashMachine;
	public bl_MiniMapItem[] mapItems;
	public GameObject EngineOffPanel, engineOnPanel;
	public GameObject EngineButton, EngineOnButton;
	public GameObject LevelCompletePanel, levelFailPanel, adLoading, secondCoins, pick1, pick2, dollarsPayPanel, dontEnoughCoinsPanel;
	public static PlayerScript Instance;
	public Material CarMat;
	public Texture tex1, tex2, tex3;
	/// <summary>
	/// Runtime coin count, written back to PlayerPrefs "dollars" only on the fail and completion
	/// paths.
	/// </summary>
	int coinsCounter;
	bool isFeul;
	/// <summary>
	/// checkTrigg records that the "front" fuel trigger was reached, and feulFull that the tank has
	/// filled. engineOn records that the wash fee was paid and EngineOnOff may act.
	/// </summary>
	bool checkTrigg, feulFull, engineOn;
	// Start is called before the first frame update
	void Start()
    {
		coinsCounter = PlayerPrefs.GetInt("dollars");
		CarMat.mainTexture = tex1;
		Instance = this;
		engineOn = false;
		isFeul = false;
		checkTrigg = false;
		feulFull = false;
		feul.GetComponent<Slider>().maxValue = 10;
		feul.GetComponent<Slider>().value = 0;
		feul.SetActive(false);
		StartCoroutine(loadLevel1());
	
    }

    void FixedUpdate()
    {
		if (isFeul)
		{
			feul.SetActive(true);
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the slider gains 2.5
			// per second and fills from 0 to its max of 10 in about 4 seconds.
			feul.GetComponent<Slider>().value += 2.5f * Time.deltaTime;
		}
		if(feul.GetComponent<Slider>().value >= 10f)
		{
			isFeul = false;
		}

		if (feul.GetComponent<Slider>().value >= 10f && !feulFull)
		{
			Destroy(mapItems[0]);
			mapItems[1].enabled = true;
			secondCoins.SetActive(true);
			feulFull = true;
		}

		Coins.text = coinsCounter.ToString();

		
	}
	IEnumerator loadLevel1()
	{
		Bachi.SetInteger("bachi", 1);
		Gate1.SetInteger("OpenGate", 1);

		yield return new WaitForSeconds(4);
		// After the 4 s intro, the object is parented to the car so it moves with it.
		// GamePlay.Instance is set by GamePlay.Start, which has run by then if GamePlay was active
		// at scene start.
		BachiObj.transform.SetParent(this.transform);
		GamePlay.Instance.engineOnButton.SetActive(true);
		

	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.CompareTag("hardle"))
		{
			levelFailPanel.SetActive(true);
			StartCoroutine("LoadAd");
			adLoading.SetActive(true);

		}

	}


	/// <summary>
	/// Unity runs this trigger message as a coroutine, so the waits below pause only this call.
	/// "back" is acted on only after "front" and before the tank is full.
	/// </summary>
	IEnumerator OnTriggerStay(Collider col)
	{
		if (col.gameObject.CompareTag("front"))
		{
			col.gameObject.SetActive(false);
			print("front");
			checkTrigg = true;
		}

		if (col.gameObject.CompareTag("back") && checkTrigg && !feulFull)
		{
			

			col.gameObject.SetActive(false);

			print("back");
			col.transform.parent.gameObject.SetActive(false);
			// The car is frozen as kinematic during payment and refuelling, and released 5 s after
			// the outcome panel.
			transform.GetComponent<Rigidbody>().isKinematic = true;
			if(coinsCounter >= 15)
			{
				dollarsText.text = "you will have to pay 15 coins.";
				dollarsPayPanel.SetActive(true);
				yield return new WaitForSeconds(2);
				dollarsPayPanel.SetActive(false);
				isFeul = true;
				coinsCounter -= 15;
			}
			else if (coinsCounter <= 15 || PlayerPrefs.GetInt("dollars") <= 15)
			{
				// Reached for any count below 15, since 15 or more takes the paying branch.
				dontEnoughCoinsPanel.SetActive(true);
				yield return new WaitForSeconds(3);
				dontEnoughCoinsPanel.SetActive(false);
				levelFailReason.text = "You didn't collect coins. Go back and collect Coins.";
				PlayerPrefs.SetInt("dollars", coinsCounter);
				levelFailPanel.SetActive(true);
				StartCoroutine("LoadAd");
				adLoading.SetActive(true);
			}









			yield return new WaitForSeconds(5);
			transform.GetComponent<Rigidbody>().isKinematic = false;
			feul.SetActive(false);
		}

	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("front"))
		{
			isFeul = false;
		}
		if (other.gameObject.CompareTag("back"))
		{
			isFeul = false;
		}
	}

	IEnumerator OnTriggerEnter(Collider col)
	{

		// Reaching this trigger without a full tank fails the level. In either case the car
		// texture changes to tex2, then to tex3 after 2 s.
		if (col.gameObject.CompareTag("feul"))
		{
			CarMat.mainTexture = tex2;
			if (!feulFull)
			{
				print("Level is Failed......due to lack of Fuel----;");
				levelFailReason.text = "You didn't fill fuel from filling pump.";
				PlayerPrefs.SetInt("dollars", coinsCounter);
				levelFailPanel.SetActive(true);
				StartCoroutine("LoadAd");
				adLoading.SetActive(true);

			}
			yield return new WaitForSeconds(2f);
			CarMat.mainTexture = tex3;

		}





		if (col.gameObject.CompareTag("dollar"))
		{
			col.gameObject.SetActive(false);
			coinsCounter++;
			coinPickSound.Play();
			
		}


		if (col.gameObject.CompareTag("inwash"))
		{
			print("Press Engine Off");
			col.gameObject.SetActive(false);
			// The wash fee is 10 coins. Paying enables the engine-off button and sets engineOn so
			// EngineOnOff can start the wash.
			if (coinsCounter >= 10)
			{
				dollarsText.text = "you will have to pay 10 coins.";
				dollarsPayPanel.SetActive(true);
				yield return new WaitForSeconds(2);
				dollarsPayPanel.SetActive(false);
				EngineButton.SetActive(true);
				EngineOffPanel.SetActive(true);
				engineOn = true;
				coinsCounter -= 10;
			}
			else if (coinsCounter <= 10 || PlayerPrefs.GetInt("dollars") >= 10)
			{
				dontEnoughCoinsPanel.SetActive(true);
				yield return new WaitForSeconds(3);
				dontEnoughCoinsPanel.SetActive(false);
				levelFailReason.text = "You didn't collect coins. Go back and collect Coins.";
				PlayerPrefs.SetInt("dollars", coinsCounter);
				levelFailPanel.SetActive(true);
				StartCoroutine("LoadAd");
				adLoading.SetActive(true);
			}

			
			// Control is removed whether or not the fee was paid, after the fee branch has
			// finished waiting.
			GetComponent<RCC_CarControllerV3>().canControl = false;
			pick1.SetActive(true);
		}

		if (col.gameObject.CompareTag("pick"))
		{
			transform.position = carPos2.transform.position;
			transform.rotation = carPos2.transform.rotation;
			transform.GetComponent<Rigidbody>().isKinematic = true;
			col.gameObject.SetActive(false);
			obj.enabled = true;
			Destroy(mapItems[2]);
			mapItems[3].enabled = true;
			pick2.SetActive(true);
			col.transform.parent.gameObject.SetActive(false);


		}

		if (col.gameObject.CompareTag("end"))
		{
			transform.GetComponent<Rigidbody>().isKinematic = true;
			col.gameObject.SetActive(false);
			Gate1.SetInteger("OpenGate", 2);
			Gate2.SetInteger("OpenGate", 2);
			Bachi.SetInteger("bachi", 2);
			Bacha.SetInteger("man", 3);
			print("Level is completed");
			Destroy(mapItems[3]);
			StartCoroutine(loadComplete());
			
		}
	}


	IEnumerator loadComplete()
	{
		
		yield return new WaitForSeconds(1f);
		PlayerPrefs.SetInt("dollars", coinsCounter);
		LevelCompletePanel.SetActive(true);
		StartCoroutine("LoadAd");
		adLoading.SetActive(true);

	}

	public void EngineOnOff()
	{
		if (engineOn)
		{
			EngineOffPanel.SetActive(false);
			EngineButton.SetActive(false);
			// The car is placed at the wash pivot before PlayWashing. loadEngineOn waits 12 s
			// before offering the engine-on button and the next marker.
			transform.position = PivotOfWashMachine.transform.position;
			transform.rotation = PivotOfWashMachine.transform.rotation;
			WashMachineController.Instance.PlayWashing();
			engineOn = false;
			StartCoroutine(loadEngineOn());
		}

	}

	public void EngineOnOnly()
	{
		GetComponent<RCC_CarControllerV3>().canControl = true;
		EngineOnButton.SetActive(false);
		engineOnPanel.SetActive(false);
	}

	IEnumerator loadEngineOn()
	{
		yield return new WaitForSeconds(12);
		EngineOnButton.SetActive(true);
		engineOnPanel.SetActive(true);
		Destroy(mapItems[1]);
		mapItems[2].enabled = true;

	}

	/// <summary>
	/// Follows the same delay-then-freeze sequence as GamePlay.LoadAd and is started by name on the
	/// fail and completion paths.
	/// </summary>
	IEnumerator LoadAd()
	{
		yield return new WaitForSeconds(2f);
		AdsManager.Instance.GamePlay();
		yield return new WaitForSeconds(0.2f);
		adLoading.SetActive(false);

		AdsManager.Instance.ShowBannerTopLeft();
		Time.timeScale = 0;
	}
}
