/*
 * Static horse count, division and level chosen before a race starts.
 */
using UnityEngine;

namespace Assets.Scripts
{
	public class mainmenu : MonoBehaviour {

		public static int no_of_horse;
		public static int division_track_no;
		public static int level;
	}
}
