/*
 * Places the player when a level starts. On level 0 the player is switched on after a 24-second
 * wait and not moved. Every other level switches the player on at once and moves it to that
 * level's spawn point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerSpawnsPoint : MonoBehaviour
{
    public GameObject Player;
    public GameObject[] spawnPoints;

    public static PlayerSpawnsPoint Instance;
    // Start is called before the first frame update
    void Start()
    {
      
        if(MainMenu.levelNo == 0)
        {
            StartCoroutine(loadPlayer());
        }
        else
        {
            Player.SetActive(true);
            PlayerSpawn();

        }
     
   }

    // Update is called once per frame
    void Update()
    {
        
    }

  
    public void PlayerSpawn()
    {
     
            // Level n uses spawnPoints[n - 1], so level 1 takes the first entry and the array
            // needs one entry per level.
            Player.transform.position = spawnPoints[MainMenu.levelNo - 1].transform.position;
            Player.transform.rotation = spawnPoints[MainMenu.levelNo - 1].transform.rotation;

        
    }

    IEnumerator loadPlayer()
    {
        yield return new WaitForSeconds(24);
        Player.SetActive(true);
    }
}
