// Stand-in for the EVP vehicle physics asset: the three components that src/ calls, with no driving
// model behind them.
using UnityEngine;

namespace EVP
{
	/// <summary>
	/// Drives the car. StartCount switches it off for the countdown.
	/// </summary>
	public class VehicleController : MonoBehaviour
	{
	}

	/// <summary>
	/// The car's damage model; Repairing sets and clears its repair flag.
	/// </summary>
	public class VehicleDamage : MonoBehaviour
	{
		public bool m_repairing;
	}

	/// <summary>
	/// The player's controls for the car.
	/// </summary>
	public class VehicleStandardInput : MonoBehaviour
	{
		/// <summary>
		/// Levels the car: keeps its position and heading, drops its pitch and roll.
		/// </summary>
		public void ResetCar()
		{
			Vector3 ahead = transform.rotation * Vector3.forward;
			transform.rotation = Quaternion.LookRotation(new Vector3(ahead.x, 0, ahead.z));
		}
	}
}
