using UnityEngine;

public class Traffic_RayCast : MonoBehaviour {

    Ray detection_Ray;
    RaycastHit front_right_info;
    public GameObject left_side, right_side;


    


	void Start () {

    }


    void Update () {

        SendRayCast(left_side, right_side);

    }

    void SendRayCast(GameObject left, GameObject right)
    {
        detection_Ray.origin = transform.position;
        detection_Ray.direction = transform.forward;

        Debug.DrawRay(left_side.transform.position, transform.forward * 50, Color.red);
        Debug.DrawRay(right_side.transform.position, transform.forward * 50, Color.blue);


        // With ||, the right ray is cast only if the left one misses. front_right_info then holds
        // whichever ray hit. Both rays reach 5 units, while the debug lines are drawn 50 long.
        if (Physics.Raycast(left.transform.position, left.transform.forward, out front_right_info, 5f) || Physics.Raycast(right.transform.position, right.transform.forward, out front_right_info, 5f))
        {

            // A hit on an untagged object neither pauses nor resumes, so the vehicle keeps its
            // current state.
            if (front_right_info.transform.CompareTag("User") || 
                front_right_info.transform.CompareTag("User1") || 
                front_right_info.transform.CompareTag("Truck"))
            {
                Debug.Log("Something on left side stopping");
                this.gameObject.GetComponent<SWS.navMove>().Pause(0f);
            }
        }
        else
        {
            // Resume only when both rays miss.
            gameObject.GetComponent<SWS.navMove>().Resume();
        }

        

    }




}
