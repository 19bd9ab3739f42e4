/*
 * On enable, raises the saved "levels" value to at least levelNo+1.
 */
using UnityEngine;

public class LevelLock : MonoBehaviour
{
	void OnEnable()
    {
		if (PlayerPrefs.GetInt("levels") < MainMenu.levelNo+1)
		{
			PlayerPrefs.SetInt("levels", MainMenu.levelNo+1);
		}

	}
	private void OnDisable()
	{

	}

}
