using UnityEngine;

namespace RuneWar {
	
	/// <summary>
	/// A hero prototype: what is needed to put the hero on the board.
	/// </summary>
	public class ChosenCharacter : ScriptableObject {
		
		public string controllerPortraitPrototype;
		public string controllerIconPrototype;
		public int controllerPrefabIndex;
		public int controllerLevel;
		public Character.Controller.ClassGrade controllerGrade;
		public float defaultScale;
	}
}
