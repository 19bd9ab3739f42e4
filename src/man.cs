/*
 * Animates a character and seats it in a car when it walks into a trigger tagged "malepoint".
 * After a short delay, the car is handed over to physics.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class man : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform Car;
    float seatHeight = 20.25f;
    void Start()
    {
        GetComponent<Animator>().SetInteger("man",1);
    }

    // Update is called once per frame
    void Update()
    {

        

    }



    IEnumerator OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("malepoint"))
        {
            GetComponent<Animator>().SetInteger("man", 2);
            // Turning off the collider keeps the trigger from firing again while the character is
            // seated.
            GetComponent<BoxCollider>().enabled = false;
            

            this.transform.position = new Vector3(this.transform.position.x, seatHeight, this.transform.position.z);
            this.transform.SetParent(Car);
            // Car needs at least two children; the second child's animator is switched on here.
            Car.GetChild(1).GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(4);
            // After the 4-second wait, making the car non-kinematic lets physics move it.
            Car.GetComponent<Rigidbody>().isKinematic = false;


        }
    }
}
