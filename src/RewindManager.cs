using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Records its objects' positions and the two rewind slots every frame, and while rewinding puts
/// the newest recorded frame back, one a frame. Placed once in the game scene.
/// </summary>
public class RewindManager : MonoBehaviour {

	public static bool RewindStarted;
	// One slot each: slot 0 is also the last slot.
	public static bool[] MyRewindBool = new bool[1];
	public static float[] MyRewindFloat = new float[1];
	public GameObject[] rewind_objects;
	static bool is_recording;
	static bool is_frozen;
	static List<Snapshot> recording = new List<Snapshot> ();

	class Snapshot {
		public Vector3[] positions;
		public bool my_bool;
		public float my_float;
	}

	void Awake () {
		// The statics outlive a scene, so each game scene starts with nothing frozen or rewinding.
		StopRewind ();
		UnfreezeAll ();
	}

	public static void StartRecord () {
		recording.Clear ();
		is_recording = true;
	}

	public static void StopRecord () {
		is_recording = false;
	}

	public static void StartRewind () {
		RewindStarted = true;
	}

	public static void StopRewind () {
		RewindStarted = false;
	}

	public static void FreezeAll () {
		is_frozen = true;
	}

	public static void UnfreezeAll () {
		is_frozen = false;
	}

	void Update () {
		if (is_frozen) {
			return;
		}
		if (RewindStarted) {
			if (recording.Count > 0) {
				Snapshot last = recording [recording.Count - 1];
				recording.RemoveAt (recording.Count - 1);
				for (int i = 0; i < rewind_objects.Length; i++) {
					rewind_objects [i].transform.position = last.positions [i];
				}
				MyRewindBool [0] = last.my_bool;
				MyRewindFloat [0] = last.my_float;
			}
		} else if (is_recording) {
			Snapshot now = new Snapshot ();
			now.positions = new Vector3[rewind_objects.Length];
			for (int i = 0; i < rewind_objects.Length; i++) {
				now.positions [i] = rewind_objects [i].transform.position;
			}
			now.my_bool = MyRewindBool [0];
			now.my_float = MyRewindFloat [0];
			recording.Add (now);
		}
	}
}
