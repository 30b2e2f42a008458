using UnityEngine;


namespace UnitySampleAssets.Vehicles.Car
{
    [RequireComponent(typeof (CarController))]
    public class CarUserControl : MonoBehaviour
    {
		/// <summary>
		/// Static, so every car with this component steers from the same value.
		/// </summary>
		public static float h;

		public float TimeToTurn;

		private float timer;

		public int Value;

		private float checkRight;

		private float checkLeft;

		private bool Forward;

		private bool Right;						

		private bool Left;

		private CarController car;						// the car controller we want to use
		
		void Start()
		{
            Forward = true;

		}
        private void Awake()
        {
            // get the car controller
            car = GetComponent<CarController>();
        }
		

        /// <summary>
        /// Runs each physics step; throttle is always full and steering comes only from h.
        /// </summary>
        private void FixedUpdate()
        {
            // pass the input to the car!
            car.Move(h, 1f);
        }
    }
}
