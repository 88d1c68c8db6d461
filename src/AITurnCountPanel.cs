/*
 * Shows a turn count beside a living character, placed at its position plus panelOffset; a null or
 * dead controller hides the panel instead.
 */
using UnityEngine;
using RuneWar;
using RuneWar.Target;

public class AITurnCountPanel : OTObject {
	
	public Vector2 panelOffset;
	public OTTextSprite counter;
	
	public void UpdateTurnCount(Character.Controller controller, int turnCount) {
		if(controller != null && controller.current_hp > 0) {
			
			position = controller.position + panelOffset;
			layer = 11;
			counter.text = turnCount.ToString();
			Activate();
		}
		else {
			Deactivate();
		}
	}
}
