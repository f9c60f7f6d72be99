/*
 * Handles a parking spot whose parent holds the CheckPointManager. The bus entering early shows a
 * brief warning. Once parked long enough, a one-time sequence locks control, pauses the vehicle,
 * gives the main camera to ParkCamView and lowers the Game_Manager count matching the spot's tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FinalParking : MonoBehaviour
{
    public float parking_limit;
    public GameObject parking_Bar;
    public GameObject warning_message1;
    private CheckPointManager check_Point_Manager;
    public GameObject warning_message2;
    public int self;
    public bool is_enable = false;
    private Game_Manager boss;
    public bool firstEntrance;
    public bool Helper_Enable;
    public float parked_in_Timer;
    bool start_timer;
    float timer;
    public bool Enable_Enter;
    GameObject ftruck;
    bool allowloop;
    bool test = false;
    void Start()
    {
        boss = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();

        start_timer = false;
        timer = 0;
        check_Point_Manager = gameObject.transform.parent.GetComponent<CheckPointManager>();
        parked_in_Timer = 0;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Bus"))
        {
            // Entry counts only when the manager is on its last index. Otherwise warning_message1
            // is shown and timer starts, which hides it again in Update.
            if (check_Point_Manager.currentCheckPoint == check_Point_Manager.checkPoints.Length - 1)
            {
                Enable_Enter = true;
            }
            else
            {
                warning_message1.SetActive(true);
                start_timer = true;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Bus"))
        {
            parking_Bar.SetActive(false);
            firstEntrance = false;
            Helper_Enable = false;
        }
    }
    IEnumerator delay(float sec)
    {
        yield return new WaitForSeconds(sec);
        boss.MovetoNext();
    }
    // Update is called once per frame
    void Update()
    {
        if (start_timer)
        {
            timer = timer + Time.deltaTime;
        }
        // parked_in_Timer only grows while parking_limit is at least 130. It is never reset here,
        // so separate stretches above 130 add up.
        if (parking_limit >= 130 &&allowloop ==false)
        {
            parked_in_Timer = parked_in_Timer + Time.deltaTime;
        }
        // allowloop is set at the end of this block, so the whole success sequence runs only on
        // the first frame past 0.5 seconds.
        if (parked_in_Timer >= 0.5f&&allowloop==false)
        {
            Debug.Log("Parked Successfull");
            boss.user_control_toggle(false);

            boss.Vehicle.GetComponent<EVP.RigidbodyPause>().pause = true;
            if (boss.dash_board_status)
            {
                boss.GamePalyButtons(2);
            }
            Camera.main.GetComponent<EVP.VehicleCameraController>().enabled = false;
            Debug.Log(transform.childCount);
            // The camera target is the last child of this spot, so the object needs at least one
            // child.
            Camera.main.GetComponent<ParkCamView>().point = transform.GetChild(transform.childCount - 1).gameObject;
            Camera.main.GetComponent<ParkCamView>().enabled = true;
            if (gameObject.CompareTag("Park"))
            {
                boss.park_spots--;
            }
            // Drop and Pick spots also call MovetoNext after four seconds through delay. Park
            // spots only lower park_spots.
            if (gameObject.CompareTag("Drop"))
            {
                boss.drop_spots--;
                StartCoroutine(delay(4f));
            }
            if (gameObject.CompareTag("Pick"))
            {
                boss.pick_spots--;
                StartCoroutine(delay(4f));
            }
            allowloop = true;
        }
        // Hides the early-entry warning half a second after it appeared and resets timer for the
        // next entry.
        if (timer >= 0.5f)
        {
            start_timer = false;
            warning_message1.SetActive(false);
            timer = 0;
        }
    }
}
