using UnityEngine;
using RuneWar;
using Xunit;

public class AITurnCountPanelTests {
	
	[Fact]
	public void PanelShowsTheCountOverALivingControllerAndHidesOtherwise() {
		AITurnCountPanel panel = new GameObject("Panel").AddComponent(typeof(AITurnCountPanel)) as AITurnCountPanel;
		panel.counter = new GameObject("Counter").AddComponent(typeof(OTTextSprite)) as OTTextSprite;
		panel.panelOffset = new Vector2(0, 1.5f);
		Character.Controller controller = new GameObject("Enemy").AddComponent(typeof(Character.Controller)) as Character.Controller;
		controller.position = new Vector2(2, 3);
		controller.current_hp = 10;
		
		panel.UpdateTurnCount(controller, 7);
		// This is the controller's place plus panelOffset: (2, 3) + (0, 1.5) = (2, 4.5).
		Assert.Equal(2f, panel.position.x);
		Assert.Equal(4.5f, panel.position.y);
		Assert.Equal(11, panel.layer);
		Assert.Equal("7", panel.counter.text);
		Assert.True(panel.gameObject.activeSelf);
		
		// At zero hit points the panel hides.
		controller.current_hp = 0;
		panel.UpdateTurnCount(controller, 6);
		Assert.False(panel.gameObject.activeSelf);
		
		// The panel is shown again first, so the hiding below comes from the null controller.
		panel.Activate();
		panel.UpdateTurnCount(null, 6);
		Assert.False(panel.gameObject.activeSelf);
	}
}
