/*
 * Counts the coins the car touches: it starts from the saved "dollars" value, and each touched
 * dollar object is hidden and adds one.
 */
using UnityEngine;

public class CoinsCollecter : MonoBehaviour
{
	public static CoinsCollecter Instance;
	public int counter;

	void Start()
	{
		Instance = this;
		counter = PlayerPrefs.GetInt("dollars");
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag("dollar"))
		{
			col.gameObject.SetActive(false);
			counter++;
		}
	}
}
