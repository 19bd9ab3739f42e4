using UnityEngine;
using UnityEngine.UI;

public class HideButtons : MonoBehaviour
{
	public GameObject[] btn;
	public static HideButtons Instance;
	// Start is called before the first frame update
	void Start()
	{
		Instance = this;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void HideBtns()
	{
		for (int i = 0; i < btn.Length; i++)
		{
			btn[i].GetComponent<Image>().enabled = false;
		}
	}
	public void ShowBtns()
	{
		for (int i = 0; i < btn.Length; i++)
		{
			btn[i].GetComponent<Image>().enabled = true;
		}
	}
}
