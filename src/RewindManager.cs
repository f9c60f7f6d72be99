using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Records its objects' positions and the rewind slots every frame, and while rewinding puts
/// the newest recorded frame back, one a frame. Placed once in the game scene.
/// </summary>
public class RewindManager : MonoBehaviour {

	public static bool RewindStarted;
	// Each checkpoint and route records into a slot of its own, handed out by NewSlot.
	public static bool[] MyRewindBool = new bool[0];
	public static float[] MyRewindFloat = new float[0];
	public GameObject[] rewind_objects;
	static bool is_recording;
	static bool is_frozen;
	static List<Snapshot> recording = new List<Snapshot> ();

	class Snapshot {
		public Vector3[] positions;
		public bool[] my_bools;
		public float[] my_floats;
	}

	void Awake () {
		// The statics outlive a scene, so each game scene starts with nothing frozen or rewinding.
		StopRewind ();
		UnfreezeAll ();
		MyRewindBool = new bool[0];
		MyRewindFloat = new float[0];
	}

	/// <summary>
	/// A new slot in both MyRewindBool and MyRewindFloat, for one object to record into.
	/// </summary>
	public static int NewSlot () {
		System.Array.Resize (ref MyRewindBool, MyRewindBool.Length + 1);
		System.Array.Resize (ref MyRewindFloat, MyRewindFloat.Length + 1);
		return MyRewindBool.Length - 1;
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
				// A slot handed out after this frame was recorded keeps its value.
				System.Array.Copy (last.my_bools, MyRewindBool, last.my_bools.Length);
				System.Array.Copy (last.my_floats, MyRewindFloat, last.my_floats.Length);
			}
		} else if (is_recording) {
			Snapshot now = new Snapshot ();
			now.positions = new Vector3[rewind_objects.Length];
			for (int i = 0; i < rewind_objects.Length; i++) {
				now.positions [i] = rewind_objects [i].transform.position;
			}
			now.my_bools = (bool[]) MyRewindBool.Clone ();
			now.my_floats = (float[]) MyRewindFloat.Clone ();
			recording.Add (now);
		}
	}
}
