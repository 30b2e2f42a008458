/*
 * Carries a stamina value and one static flag; no methods.
 */
using UnityEngine;

namespace Assets.Scripts
{
	public class HorseController : MonoBehaviour {

		public float stamina;
		public static bool isfinalsound;
	}
}
