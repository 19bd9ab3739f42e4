/*
 * Awake shows the environment and the current level's instructions, and selectLevel leaves only
 * levels[levelNo-1] active, so levelNo must lie within 1..array length.
 */
using UnityEngine;

public class LevelSeletion : MonoBehaviour
{

	public GameObject[] levels, Instructions;
	public GameObject environ;
	public static LevelSeletion Instance;

	void Awake()
	{
		Instance = this;
		environ.SetActive(true);
		Instructions[MainMenu.levelNo - 1].SetActive(true);
	}


	public void selectLevel()
	{

		for (int i = 0; i < levels.Length; i++)
		{
			levels[i].SetActive(false);
		}
		levels[MainMenu.levelNo - 1].SetActive(true);

	}
}
