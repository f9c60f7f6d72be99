/*
 * Marks the parent FinalParking as entered the first time a Bus stays in this trigger while
 * Enable_Enter is set. That turns on Helper_Enable and, only for parents tagged Park, shows
 * parking_Bar. While that bar is active, its slider copies parking_limit every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkEnter : MonoBehaviour {
    private FinalParking Last_parking;

    // Use this for initialization
    void Start () {
        Last_parking = transform.parent.GetComponent<FinalParking>();
       
    }

    void OnTriggerStay(Collider other) {
        if (other.CompareTag("Bus") && Last_parking.Enable_Enter && !Last_parking.firstEntrance)
        {
            Last_parking.firstEntrance = true;
            if (Last_parking.CompareTag("Park"))
            {
                Last_parking.parking_Bar.SetActive(true);
            }
            
            Last_parking.Helper_Enable = true;
        }


    }

    void OnTriggerExit() {
    }



	// Update is called once per frame
	void Update () {
		if (Last_parking.parking_Bar.activeSelf)
        {
            Last_parking.parking_Bar.GetComponent<Slider>().value = Last_parking.parking_limit;
        }
        
	}
}
