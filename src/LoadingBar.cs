using UnityEngine;

/// <summary>
/// The loading screen's bar: its length and label show the fraction loaded, full on complete.
/// </summary>
public class LoadingBar : MonoBehaviour {
	public Transform bar;
	public UILabel percent;
	
	public void loadProgress(float progress){
		Vector3 scale = bar.localScale;
		scale.x = progress;
		bar.localScale = scale;
		percent.text = (int)(progress * 100) + "%";
	}
	
	public void completeProgress(){
		loadProgress(1);
	}
}
