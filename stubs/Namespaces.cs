// Stand-ins for UnityEngine.Analytics, UnityEngine.Advertisements and UnityStandardAssets.Vehicles.Car:
// src/ names them only in using lines, so each holds one empty type.
namespace UnityEngine.Analytics {
	static class AnalyticsEvent { }
}

namespace UnityEngine.Advertisements {
	static class Advertisement { }
}

namespace UnityStandardAssets.Vehicles.Car {
	static class CarController { }
}
