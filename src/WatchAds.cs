using UnityEngine;

/// <summary>
/// The panel offered at death: watch an ad, re-atomize, or both.
/// </summary>
public class WatchAds : MonoBehaviour {
	public GameObject adsButton;
	public GameObject reAtomizeButton;
	
	public void showAds(){
		show(true, false);
	}
	
	public void showReAtomize(){
		show(false, true);
	}
	
	public void showAdsAndReAtomize(){
		show(true, true);
	}
	
	private void show(bool ads, bool reAtomize){
		adsButton.SetActiveRecursively(ads);
		reAtomizeButton.SetActiveRecursively(reAtomize);
	}
}
