using UnityEngine;

namespace RuneWar {
	
	/// <summary>
	/// Talks to the game's service at serviceUrl.
	/// </summary>
	public class ServiceConnector : MonoBehaviour {
		
		public string serviceUrl = string.Empty;
	}
}
