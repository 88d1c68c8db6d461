using UnityEngine;

namespace RuneWar {
	
	public class Character {
		
		/// <summary>
		/// A character on the board; its position is the sprite's.
		/// </summary>
		public class Controller : OTObject {
			
			public enum ClassGrade {
				CLASS_GRADE_C
			}
			
			public int current_hp;
		}
	}
}
