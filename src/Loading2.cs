using UnityEngine;

public class Loading2 : MonoBehaviour
{
	
    // Start is called before the first frame update
    void Start()
    {
		Time.timeScale = 1;
	}

    // Update is called once per frame
    void Update()
    {
		
	}
}
