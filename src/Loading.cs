using System;
using UnityEngine;

namespace RuneWar {
	
	/// <summary>
	/// The loading screen. FadeIn calls onFadeIn with this screen when the fade-in ends.
	/// </summary>
	public class Loading : MonoBehaviour {
		
		public static Loading instance = null;
		
		public Action<Loading> onFadeIn;
		
		void Awake() {
			instance = this;
		}
		
		// There are no frames to animate, so the fade-in ends at once.
		public void FadeIn() {
			if(onFadeIn != null) onFadeIn(this);
		}
	}
}
