/*
 * Waits 0.2 s, then loads the scene named SceneName asynchronously. While it loads, progress shows
 * in a fill image and a percentage label, and the scene is activated once loading reaches the 0.9
 * ready point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

public class Loading : MonoBehaviour
{
	#region Variables
	float progress;

	public Image loadingImg;

	public Text precentage_lbl;

	private AsyncOperation ap;

	public string SceneName;
	#endregion
	#region MobileName

	// Use this for initialization
	void Start()
	{

		Invoke("LoadingEnable", 0.2f);
	}

	void LoadingEnable()
	{

		StartCoroutine(AsynchronousLoad());
		CancelInvoke();
	}

	#endregion

	#region Co-Routine
	IEnumerator AsynchronousLoad()
	{
		yield return null;
		AsyncOperation ao = SceneManager.LoadSceneAsync(SceneName);
		ao.allowSceneActivation = false;
		while (!ao.isDone)
		{
			// Unity holds progress at 0.9 while activation is held back, so dividing by 0.9 maps
			// that point to 1; for example, 0.45 shows as 50 %.
			progress = Mathf.Clamp01(ao.progress / 0.9f);

			precentage_lbl.text = Mathf.RoundToInt(progress * 100) + " %";

			loadingImg.fillAmount = progress;

			if (ao.progress == 0.9f)
			{
				Debug.Log("Press a key to start");
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
	#endregion
}
