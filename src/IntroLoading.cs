using UnityEngine;

/// <summary>
/// Skipping the intro goes on to loading the game, as the menu's loading screen does.
/// </summary>
public class IntroLoading : MonoBehaviour {
	public SwitchScene menu;
	
	public void StartLoading(){
		menu.CallPlay1();
		menu.StartCoroutine(menu.playLoadBar());
	}
}
