using UnityEngine;

namespace RuneWar {
	
	/// <summary>
	/// The game's Facebook object. The Facebook sign-in service itself is not part of this build.
	/// </summary>
	public class RunewarFacebook : MonoBehaviour {
		
		public static RunewarFacebook instance = null;
		
		void Awake() {
			instance = this;
		}
	}
}
