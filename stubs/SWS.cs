// Stand-in for the SWS waypoint mover: it only holds whether the mover is paused; nothing moves.
using UnityEngine;

namespace SWS {

	public class navMove : MonoBehaviour {
		public bool paused;

		/// <summary>
		/// The caller passes 0: paused until Resume.
		/// </summary>
		public void Pause (float seconds) {
			paused = true;
		}

		public void Resume () {
			paused = false;
		}
	}
}
