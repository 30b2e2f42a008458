// Stand-in for the sample assets' car controller: keeps the last input, drives no physics.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		public float steering;
		public float accel;

		public void Move(float steering, float accel)
		{
			this.steering = steering;
			this.accel = accel;
		}
	}
}
