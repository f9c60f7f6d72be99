using UnityEngine;

public class CheckPoint : MonoBehaviour {
	public bool self;
	public bool is_enable = false;
	// Start is called before the first frame update
	void Start () {
		self = false;
	}

	// Update is called once per frame
	void Update () {
		// While not rewinding, the flag is recorded into slot 0; during rewind it is restored from
		// the last slot.
		if (!RewindManager.RewindStarted) {
			RewindManager.MyRewindBool[0] = self;
		} else {
			self = RewindManager.MyRewindBool[RewindManager.MyRewindBool.Length - 1];
		}
	}
	public void ChangeTexture (Texture next) {
		gameObject.GetComponent<MeshRenderer> ().material.mainTexture = next;
	}

	// Player enter the CheckPoint
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag("Bus") && is_enable == true) {
			// Moving the checkpoint far away hides it and keeps it from being triggered again.
			transform.position = new Vector3 (1000, 1000, 1000);
			self = true;
		}
	}
}
