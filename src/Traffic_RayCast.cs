using UnityEngine;

public class Traffic_RayCast : MonoBehaviour {

    Ray detection_Ray;
    RaycastHit front_hit;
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


        // The right ray is cast unless the left one hits a vehicle. front_hit then holds the left
        // hit or, once the right ray is cast, the right one's. Both rays reach 5 units, while the
        // debug lines are drawn 50 long.
        bool left_hit = Physics.Raycast(left.transform.position, left.transform.forward, out front_hit, 5f);
        if (left_hit && (front_hit.transform.CompareTag("User") || front_hit.transform.CompareTag("User1") || front_hit.transform.CompareTag("Truck")) || Physics.Raycast(right.transform.position, right.transform.forward, out front_hit, 5f))
        {

            // A hit on an untagged object neither pauses nor resumes, so the vehicle keeps its
            // current state.
            if (front_hit.transform.CompareTag("User") || 
                front_hit.transform.CompareTag("User1") || 
                front_hit.transform.CompareTag("Truck"))
            {
                Debug.Log("Something on left side stopping");
                this.gameObject.GetComponent<SWS.navMove>().Pause(0f);
            }
        }
        else if (!left_hit)
        {
            // Resume only when both rays miss.
            gameObject.GetComponent<SWS.navMove>().Resume();
        }

        

    }




}
