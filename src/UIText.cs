using UnityEngine;

/// <summary>
/// The messages that write a label: the text is shown on the UILabel of this object. setValue
/// follows setKey, and shows the key with its value.
/// </summary>
public class UIText : MonoBehaviour {
	private string key = string.Empty;
	
	public void writeTxt(string text){
		GetComponent<UILabel>().text = text;
	}
	
	public void writeTxtDefault(string text){
		GetComponent<UILabel>().text = text;
	}
	
	public void setKey(string newKey){
		key = newKey;
		GetComponent<UILabel>().text = key;
	}
	
	public void setValue(string value){
		GetComponent<UILabel>().text = key + " " + value;
	}
	
	public void setAchieve(string achieved){
		GetComponent<UILabel>().text = achieved;
	}
}
