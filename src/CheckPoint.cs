using UnityEngine;

public class CheckPoint : MonoBehaviour {
	public bool self;
	public bool is_enable = false;
	int slot;
	// Start is called before the first frame update
	void Start () {
		self = false;
		slot = RewindManager.NewSlot ();
	}

	// Update is called once per frame
	void Update () {
		// While not rewinding, the flag is recorded into this checkpoint's slot; during rewind it is
		// restored from it.
		if (!RewindManager.RewindStarted) {
			RewindManager.MyRewindBool[slot] = self;
		} else {
			self = RewindManager.MyRewindBool[slot];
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
