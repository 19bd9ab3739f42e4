/*
 * Types a level's intro text one character at a time, then starts the level. Start picks the
 * string for the current level, clears the text and starts the typing coroutine. Update notices
 * when typing has passed the end; once, it waits 2 seconds, then hides the panel, calls
 * LevelSeletion's selectLevel and enables the timer. Other code can set the static isText to
 * restart typing, and ClosePanel skips straight to the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WriteText : MonoBehaviour
{


    public TimerTest myTimer;
    public GameObject TextPanel;
    public GameObject mysound;
    public GameObject typeWriterSoud;
    public GameObject myCam;


    /// <summary>
    /// This is a static guard so the after-text load starts only once, and Start sets it back to
    /// true each time the component starts.
    /// </summary>
    public static bool isLevel;

    public Text textArea;
    public string[] strings;
    public static int stringIndex;
    private int characterIndex;
    private int myLength;
    private Coroutine typing;
    public static bool isText = false;


    public float speed = 0.1f;


    // Start is called before the first frame update
    void Start()
    {
        myCam.SetActive(true);
        selectStringMethod();
        // This needs the stringIndex chosen just above, and Update compares characterIndex against
        // this captured length.
        myLength = strings[stringIndex].Length;

        isText = false;
        textArea.text = null;
        typing = StartCoroutine(DisplayTimer());
        typeWriterSoud.SetActive(true);
        isLevel = true;
    }

    IEnumerator DisplayTimer()
    {
        // For example, with "Hi" each wait shows "", then "H", then "Hi". The loop leaves
        // characterIndex at 3, one past the length, which is the value Update checks.
        while (characterIndex <= strings[stringIndex].Length)
        {
            yield return new WaitForSeconds(speed);
            textArea.text = strings[stringIndex].Substring(0, characterIndex);
            characterIndex ++;
        }
    }


    // Update is called once per frame
    void Update()
    {

        if (characterIndex > myLength){
            if (isLevel)
            {
                isLevel = false;
                typeWriterSoud.SetActive(false);
                StartCoroutine(loadLevel_afterText());
            }

        }



     

        if (isText)
        {
            // characterIndex is reset and the running coroutine is stopped before a new one
            // starts, so typing restarts from empty and only one loop writes the text.
            isText = false;
            textArea.text = null;
            characterIndex = 0;
            StopCoroutine(typing);
            typing = StartCoroutine(DisplayTimer());
        }
    }



    IEnumerator loadLevel_afterText()
    {
        
        yield return new WaitForSeconds(2);
        mysound.SetActive(true);
        TextPanel.SetActive(false);
        LevelSeletion.Instance.selectLevel();
        myCam.SetActive(false);
        // The timer component's Update only runs while it is enabled, so a timer left disabled in
        // the scene starts counting down from here.
        myTimer.enabled = true;
    }
    /// <summary>
    /// Levels 1 to 10 use index levelNo - 1 and level 0 shares index 9, so strings needs ten entries.
    /// Any other level keeps the static stringIndex from before.
    /// </summary>
    void selectStringMethod()
    {
     
            if (MainMenu.levelNo == 1)
            {
                stringIndex = 0;
            }
            else if (MainMenu.levelNo == 2)
            {
                stringIndex = 1;
            }
            else if (MainMenu.levelNo == 3)
            {
                stringIndex = 2;
            }
            else if (MainMenu.levelNo == 4)
            {
                stringIndex = 3;
            } else if (MainMenu.levelNo == 5)
            {
                stringIndex = 4;
            } else if (MainMenu.levelNo == 6)
            {
                stringIndex = 5;
            } else if (MainMenu.levelNo == 7)
            {
                stringIndex = 6;
            } else if (MainMenu.levelNo == 8)
            {
                stringIndex = 7;
            } else if (MainMenu.levelNo == 9)
            {
                stringIndex = 8;
            } else if (MainMenu.levelNo == 0 || MainMenu.levelNo == 10)
            {
                stringIndex = 9;
            }

        
    }
    /// <summary>
    /// Does the same steps as the delayed load, but at once. It also clears isLevel, so Update will
    /// not start that load afterwards.
    /// </summary>
    public void ClosePanel()
    {
        isLevel = false;
        typeWriterSoud.SetActive(false);
        mysound.SetActive(true);
        TextPanel.SetActive(false);
        LevelSeletion.Instance.selectLevel();
        myTimer.enabled = true;
        myCam.SetActive(false);
    }
}
