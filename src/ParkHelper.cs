/*
 * Changes the parent FinalParking's parking_limit while Helper_Enable is set: each Bus entering
 * this trigger adds 10 and each Bus leaving subtracts 10, so one full pass nets zero.
 */
using UnityEngine;

public class ParkHelper : MonoBehaviour {

    private FinalParking limit_boss;

	// Use this for initialization
	void Start () {
       limit_boss = transform.parent.GetComponent<FinalParking>();

    }

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Bus") && limit_boss.Helper_Enable)
        {
            limit_boss.parking_limit += 10;
        }
    }
    void OnTriggerExit(Collider other) {
        if (other.CompareTag("Bus") && limit_boss.Helper_Enable)
        {
            limit_boss.parking_limit -= 10;
        }

    }

	// Update is called once per frame
	void Update () {
		
	}
}
