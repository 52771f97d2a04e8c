using UnityEngine;

public class timeSinceStart {
		// Seconds since the game started, in the engine's real time.
		public static float SinceTime{
			get{ return Time.realtimeSinceStartup; }
		}
}
