// Stand-in for the EVP vehicle-physics asset: plain holders of what the code sets; no physics.
using UnityEngine;

namespace EVP {

	public class VehicleController : MonoBehaviour {
		public float steerInput, throttleInput, brakeInput;
	}

	public class VehicleStandardInput : MonoBehaviour { }

	public class VehicleCameraController : MonoBehaviour {
		public enum Mode { SmoothFollow, Fixed }

		public Transform target;
		public Mode mode;
		public float x_Angle;
	}

	public class RigidbodyPause : MonoBehaviour {
		public bool pause;
	}
}
