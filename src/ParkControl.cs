/*
 * Works as a trigger under a FinalParking parent. On the bus's first entry while entry is enabled,
 * it sets firstEntrance and shows warning_message2 for two seconds. The flag stops repeats, and
 * Update counts the timer and then hides the message.
 */
using UnityEngine;



public class ParkControl : MonoBehaviour {

	private FinalParking Last_parking;
	private bool start_timer;
	private float timer;
	// Use this for initialization
	void Start () {
		timer = 0;
		start_timer = false;
		// The parent must carry FinalParking.
		Last_parking = gameObject.transform.parent.GetComponent <FinalParking>();

	}

	void OnTriggerEnter(Collider other) {
		if(other.CompareTag("Bus")){
			if(Last_parking.Enable_Enter){
				if(!Last_parking.firstEntrance){

					Last_parking.firstEntrance = true;
					Last_parking.warning_message2.SetActive(true);
					start_timer = true;

				}
			}
		}
	}

	// Update is called once per frame
	void Update () {

		if(start_timer){
			timer+=Time.deltaTime;
		}
		if(timer>=2){
		start_timer = false;
		Last_parking.warning_message2.SetActive(false);
		timer = 0;
		}
	}
}
