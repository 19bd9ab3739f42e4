/*
 * Plays a timed car-wash sequence. Start records where the three brush objects sit. PlayWashing
 * runs a coroutine that hides the buttons and sprays water for 8 seconds. It then moves the
 * brushes to their spawn points, runs their animators, swaps the car material's texture and
 * switches to the wash camera for 4 seconds. Finally it puts brushes, body animator, camera and
 * buttons back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WashMachineController : MonoBehaviour
{
    public Animator Body;
    public Animator leftBrush;
    public Animator rightBrush;
    public Animator upBrush;

    public GameObject left;
    public GameObject right;
    public GameObject up;

    public GameObject leftSpawn;
    public GameObject rightSpawn;
    public GameObject upSpawn;

    public GameObject[] waterParticles;



    public Material carMat;
    public Texture tex2;
    public GameObject cam;
    public GameObject MainCam;
    Vector3 leftHome;
    Vector3 rightHome;
    Vector3 upHome;

    public static WashMachineController Instance;

    private void Start()
    {
        // Instance is assigned in Start here, not Awake.
        Instance = this;
        // The brushes return to these saved positions at the end, so they must be read before any
        // wash moves them.
        leftHome = left.transform.position;
        rightHome = right.transform.position;
        upHome = up.transform.position;
    }

    private void Update()
    {

    }
    IEnumerator loadAnim()
    {

        HideButtons.Instance.HideBtns();
        Body.enabled = true;
        // waterParticles needs at least four entries, and all four spray together.
        waterParticles[0].SetActive(true);
        waterParticles[1].SetActive(true);
        waterParticles[2].SetActive(true);
        waterParticles[3].SetActive(true);
        yield return new WaitForSeconds(8);
        waterParticles[0].SetActive(false);
        waterParticles[1].SetActive(false);
        waterParticles[2].SetActive(false);
        waterParticles[3].SetActive(false);

        rightBrush.enabled = true;
        leftBrush.enabled = true;
        upBrush.enabled = true;

        left.transform.position = leftSpawn.transform.position;
        right.transform.position = rightSpawn.transform.position;
        up.transform.position = upSpawn.transform.position;

        // The texture is set on the material itself, so the change stays after the wash ends and
        // shows on every renderer that shares the material.
        carMat.mainTexture = tex2;
        cam.SetActive(true);
        MainCam.SetActive(false);
        yield return new WaitForSeconds(4f);

        rightBrush.enabled = false;
        leftBrush.enabled = false;
        upBrush.enabled = false;


        Body.enabled = false;

        left.transform.position = leftHome;
        right.transform.position = rightHome;
        up.transform.position = upHome;

        cam.SetActive(false);
        MainCam.SetActive(true);

        HideButtons.Instance.ShowBtns();
    }

    public void PlayWashing()
    {

  

        StartCoroutine(loadAnim());
    }
}
