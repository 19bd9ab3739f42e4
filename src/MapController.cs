/*
 * When the object wakes, points the minimap player icon at the car icon for the current level, so
 * MainMenu.levelNo must already be set.
 */
using UnityEngine;

public class MapController : MonoBehaviour
{
    public bl_MiniMap PlayerIcon;
	public GameObject[] CarsIcons;
    void Awake()
    {
		SelectPlayerIcon();
    }

    // Update is called once per frame
    void Update()
    {
        
	}

	void SelectPlayerIcon()
	{
		// Levels 1 to 10 pick CarsIcons[levelNo-1]; for example, level 4 uses CarsIcons[3]. Any
		// other value leaves m_Target unchanged, and CarsIcons needs an entry at each index used.
		if (MainMenu.levelNo == 1)
		{
			//icons
			PlayerIcon.m_Target = CarsIcons[0];

		}
		else if (MainMenu.levelNo == 2)
		{
			//icons
			PlayerIcon.m_Target = CarsIcons[1];

		}
		else if (MainMenu.levelNo == 3)
		{
			//icons
			PlayerIcon.m_Target = CarsIcons[2];

		}
		else if (MainMenu.levelNo == 4)
		{
			//icons
			PlayerIcon.m_Target = CarsIcons[3];

		}
		else if (MainMenu.levelNo == 5)
		{
			//icons
			PlayerIcon.m_Target = CarsIcons[4];

		}
		else if (MainMenu.levelNo == 6)
		{
			//icons
			PlayerIcon.m_Target = CarsIcons[5];

		}
		else if (MainMenu.levelNo == 7)
		{
			//icons
			PlayerIcon.m_Target = CarsIcons[6];

		}
		else if (MainMenu.levelNo == 8)
		{
			//icons
			PlayerIcon.m_Target = CarsIcons[7];

		}
		else if (MainMenu.levelNo == 9)
		{
			//icons
			PlayerIcon.m_Target = CarsIcons[8];

		}
		else if (MainMenu.levelNo == 10)
		{
			//icons
			PlayerIcon.m_Target = CarsIcons[9];

		}

	}
}
