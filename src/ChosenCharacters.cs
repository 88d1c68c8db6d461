namespace RuneWar {
	
	/// <summary>
	/// The party, in order; leaderIndex points into characters.
	/// </summary>
	public class ChosenCharacters {
		
		public ChosenCharacter[] characters;
		public int leaderIndex = 0;
		
		public ChosenCharacters(ChosenCharacter[] characters) {
			this.characters = characters;
		}
	}
}
