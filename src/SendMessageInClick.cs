/*
 * On click, posts a NotificationCenter notification named by functionName, with this component as
 * the sender.
 */
using UnityEngine;

[AddComponentMenu ("Scripts/GUI Scripts/Goto new GUI State")]
[System.Serializable]
public class SendMessageInClick : MonoBehaviour {
	public string functionName;
	public int	values;
	public string data;
	public int diamondValue;
	
	public void OnClick() {
		NotificationCenter.DefaultCenter().PostNotification(this,functionName);
	}
}
