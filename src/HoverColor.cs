using UnityEngine;

/// <summary>
/// The colour a menu entry takes under the finger; an unlocked entry changes to the unlocked colour.
/// </summary>
public class HoverColor : MonoBehaviour {
	public Color hover;
	public Color unlocked = Color.white;
	
	public void changeHoverColor(){
		hover = unlocked;
	}
}
