/*
 * Drop-off trigger logic: while the bus's detection collider stays inside this trigger a parking
 * prompt is shown, and leaving the trigger hides it. On the object named DropPoint, Update waits
 * for SittingPlan.Parked, then clears that flag, hides the pointer and driving canvas, starts the
 * drop passengers along their splines, and opens the doors and stair for five seconds. Ten seconds
 * after parking it sets GamePlayController.clearBool, which that controller's Update treats as a
 * cleared level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DropingTime : MonoBehaviour
{
    GameObject[] PassengersToDrop;
    GameObject Camera;
    GameObject[] passengersToSit;
    static int count = 0;
    GameObject[] Doors;
    GameObject stair;
    GameObject dropPoint;
    public GameObject parkingImg;
    public GameObject pointer;
    static int pCount;
    BoxCollider bc;
    GameObject RCCCanvas;
    
    void Awake()
    {
        // Cached so that Update can destroy it once parking completes.
        bc = GetComponent<BoxCollider>();
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(10f);
        GamePlayController.clearBool = true;
    }
    // Start is called before the first frame update
    void Start()
    {

        // Objects are looked up only once here by tag and name, so anything spawned later is not
        // in these arrays.
        PassengersToDrop = GameObject.FindGameObjectsWithTag("PassengersToDrop");
        Camera = GameObject.Find("Camera");
        stair = GameObject.Find("BusStair");
        Doors = GameObject.FindGameObjectsWithTag("Doors");
        passengersToSit = GameObject.FindGameObjectsWithTag("PassengersToPick");

        RCCCanvas = GameObject.Find("RCCCanvas");
        pointer =GameObject.Find("Pointer");

    }

    private void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.name == "BusCollisionDetection")
        {
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.name == "BusCollisionDetection")
        {
           
                parkingImg.gameObject.SetActive(true);


        }

    }
    private void OnTriggerExit()
    {
        parkingImg.gameObject.SetActive(false);
    }

    void Update()
    {
        if (this.gameObject.name == "DropPoint" && SittingPlan.Parked)

        {   
            // Cleared first so this block runs once per parking, not on every later frame.
            SittingPlan.Parked = false;
            pointer.gameObject.SetActive(false);
            RCCCanvas.GetComponent<Animator>().SetBool("Canvas", false);
            StartCoroutine(Wait());
            Destroy(bc);
            count++;

            parkingImg.gameObject.SetActive(false);

            foreach (GameObject i in PassengersToDrop)
            {
                // Skips entries destroyed since Start.
                if (i != null)
                {
                    i.GetComponent<SWS.splineMove>().enabled = true;
                    i.GetComponent<Animator>().SetBool("FC1", true);
                }

            }

            // Stairfold closes the doors and stair 5 seconds later, while Wait ends the level at
            // 10 seconds.
            StartCoroutine(Stairfold());

            foreach (GameObject i in Doors)
            {
                i.GetComponent<Animator>().SetBool("OpenDoor", true);
            }

            stair.GetComponent<Animator>().SetBool("StairControl", true);
        }
    }
    IEnumerator Stairfold()
    {
        yield return new WaitForSeconds(5f);
        stair.GetComponent<Animator>().SetBool("StairControl", false);

        foreach (GameObject i in Doors)
        {
            i.GetComponent<Animator>().SetBool("OpenDoor", false);
        }

    }
}
