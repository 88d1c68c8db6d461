namespace RuneWar {
	
	/// <summary>
	/// One manager for background music and one for sound effects.
	/// </summary>
	public class SoundManager {
		
		public static readonly SoundManager bgmManager = new SoundManager();
		public static readonly SoundManager sfxManager = new SoundManager();
		
		public bool isMute = false;
	}
}
