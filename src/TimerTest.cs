/*
 * Runs the countdown for each level. Start writes the level's starting seconds into the Text, then
 * parses that text back as the timer. After that, Update subtracts frame time and redraws the
 * value with at least two digits. When the shown text reaches "00", levels 4 and 6 finish through
 * PlayerScript4's complete. Any other nonzero level freezes time and shows the fail panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class TimerTest : MonoBehaviour
{
    public Text levelTime;
    public float timer;
    public GameObject LevelFailPanel;
    private bool isTimer;
    public static TimerTest Instance;

    /// <summary>
    /// Set in Awake, so the static is ready before other scripts' Start methods run.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
        // Must run before the parse below, because the parse reads the text this sets. For levels
        // outside 1 to 10, the Text's existing scene content is parsed instead.
        LevelsTimer();

        

        timer = int.Parse(levelTime.text);
        isTimer = true;
    }

    // Update is called once per frame
    void Update()
    {
        timer = timer - Time.deltaTime;
        levelTime.text = timer.ToString("00");

        // The "00" format rounds, so with, for example, 0.4 seconds left the text already reads
        // "00" and the time-out starts.
        if (levelTime.text == "00")
        {
            // Update keeps seeing "00" after the first hit, so isTimer makes the time-out run
            // only once. Level 0 never fails and keeps counting below zero.
            if (isTimer)
            {
                if (MainMenu.levelNo != 0)
                {
                    if(MainMenu.levelNo == 4 || MainMenu.levelNo == 6)
                    {
                        PlayerScript4.Instance.complete();
                    }
                    else
                    {
                        StartCoroutine(loadFail());
                    }
                    isTimer = false;
                }
                
            }
        }
    }


    IEnumerator loadFail()
    {
        // With a zero time scale, anything driven by scaled time stops, including this countdown's
        // deltaTime.
        Time.timeScale = 0;
        LevelFailPanel.SetActive(true);
        yield return new WaitForSeconds(2.1f);
    }

    public void LevelsTimer()
    {
        if (MainMenu.levelNo == 1)
        {
            levelTime.text = "225";
        } else if (MainMenu.levelNo == 2)
        {
            levelTime.text = "155";
        } else if (MainMenu.levelNo == 3)
        {
            levelTime.text = "140";
        }
        else if (MainMenu.levelNo == 4)
        {
            levelTime.text = "170";
        }
        else if (MainMenu.levelNo == 5)
        {
            levelTime.text = "155";
        }
        else if (MainMenu.levelNo == 6)
        {
            levelTime.text = "175";
        }
        else if (MainMenu.levelNo == 7)
        {
            levelTime.text = "130";
        }
        else if (MainMenu.levelNo == 8)
        {
            levelTime.text = "105";
        }
        else if (MainMenu.levelNo == 9)
        {
            levelTime.text = "220";
        } else if (MainMenu.levelNo == 10)
        {
            levelTime.text = "130";
        }
    }
}
