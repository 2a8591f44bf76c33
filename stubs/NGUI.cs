// Plain stand-ins for the NGUI pieces the scripts use (a UI library): a label with its text, the
// localization component with the project's setKey, and the UI camera.
using UnityEngine;
using UnityStandIn;

public class UILabel : MonoBehaviour
{
	string value = "";
	public string text { get => value; set { this.value = value; Engine.Label(this, value); } }
}

public class UILocalize : MonoBehaviour
{
	public string key;

	/// <summary>Stores the key and shows it as the label text.</summary>
	public void setKey(string newKey)
	{
		key = newKey;
		UILabel label = GetComponent<UILabel>();
		if (label) label.text = newKey;
	}
}

public class UICamera : MonoBehaviour { }
