// Stand-in for the Orthello 2D sprites: a sprite's place, layer, text and shown state are kept,
// and nothing is drawn.
using UnityEngine;

public class OTObject : MonoBehaviour {
	
	public Vector2 position;
	public int layer;
	
	public void Activate() { gameObject.SetActive(true); }
	public void Deactivate() { gameObject.SetActive(false); }
}

public class OTTextSprite : OTObject {
	public string text;
}
