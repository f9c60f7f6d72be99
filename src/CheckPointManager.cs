/*
 * Moves through the checkpoints array in order, enabling and retexturing only the current one so
 * the bus can trigger it. Each frame the index is saved to a rewind slot, or read back from it
 * while rewinding. When the current checkpoint's self flag is set, the index advances. Reaching
 * the last index sets level_succeed once; that entry is never enabled here.
 */
using UnityEngine;


public class CheckPointManager : MonoBehaviour {
	public Texture next;
	public GameObject[] checkPoints;
	public float currentCheckPoint;
	private GameObject arrow;
	public bool level_succeed;
	int slot;
	void Start () {
		currentCheckPoint = 0;
		slot = RewindManager.NewSlot ();
		EnableCheckPoint ();
	}
	void EnableCheckPoint () {
		/// Enable is_enable bool in the checkpoint class
		checkPoints [(int) currentCheckPoint].GetComponent<CheckPoint> ().is_enable = true;
		checkPoints[(int) currentCheckPoint].GetComponent<CheckPoint>().ChangeTexture(next);
	}
	// Update is called once per frame
	void Update () {
		if (!RewindManager.RewindStarted) {
			RewindManager.MyRewindFloat[slot] = currentCheckPoint;
		} else {
			currentCheckPoint = RewindManager.MyRewindFloat[slot];
		}
		// With 4 checkpoints, hitting index 2 moves the index to 3, which enables nothing.
		if (currentCheckPoint < checkPoints.Length - 1) {
			if (checkPoints [(int) currentCheckPoint].GetComponent<CheckPoint> ().self) {
				currentCheckPoint++;

				if (currentCheckPoint == checkPoints.Length-1) {

				} else if (currentCheckPoint < checkPoints.Length) {
					EnableCheckPoint ();
				}
			}

		} else if (currentCheckPoint == checkPoints.Length - 1 && level_succeed == false) {
			level_succeed = true;

		}
	}
}
