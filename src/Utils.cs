using UnityEngine;

namespace RuneWar {
	
	/// <summary>
	/// Addresses default to this machine; LoadPrefs replaces each with a stored one.
	/// </summary>
	public static class Utils {
		
		public static string DOWNLOAD_URL = "http://localhost/download/";
		public static string SERVICE_URL = "http://localhost/service/";
		public static string ICON_URL = "http://localhost/icon/";
		public static string FANPAGE_URL = "http://localhost/fanpage/";
		public static string NOTICE_URL = "http://localhost/notice/";
		public static string ACHIEVEMENT_URL = "http://localhost/achievement/";
		public static string SHOP_URL = "http://localhost/shop/";
		
		public static void Log(string message) {
			Debug.Log(message);
		}
	}
}
