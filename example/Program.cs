// Does the engine's part: wakes the start-up object as the first scene does, then prints what
// came out.
using System;
using System.Collections.Generic;
using UnityEngine;
using RuneWar;

public static class Program {
	
	public static void Main() {
		new GameObject("GameInitPoint").AddComponent(typeof(GameInitPoint));
		
		Console.WriteLine("IsSync: " + GameInitPoint.IsSync());
		Console.WriteLine("service: " + GameInitPoint.Service.serviceUrl);
		ChosenCharacter[] party = GameInitPoint.chosenCharacters.characters;
		for(int i = 0; i < party.Length; i++) {
			foreach(KeyValuePair<string, ChosenCharacter> prototype in GameInitPoint.instance.CharacterPrototypes) {
				if(ReferenceEquals(prototype.Value, party[i])) Console.WriteLine("party " + i + ": " + prototype.Key + (i == GameInitPoint.chosenCharacters.leaderIndex ? " (leader)" : string.Empty));
			}
		}
		Console.WriteLine("heroes: " + GameInitPoint.instance.CharacterPrototypes.Count + ", items: " + GameInitPoint.instance.ItemPrototypes.Count);
	}
}
