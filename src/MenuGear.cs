using UnityEngine;

/// <summary>
/// The menu's gear, hidden once a panel opens.
/// </summary>
public class MenuGear : MonoBehaviour {
	public GameObject gear;
	
	public void disableGear(){
		gear.active = false;
	}
}
