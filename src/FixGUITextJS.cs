/*
 * Once at Start, sets this object's GUIText to the text field passed through ArabicFixer.Fix with
 * both option flags.
 */
using UnityEngine;
using ArabicSupport;

public class FixGUITextJS : MonoBehaviour {
	public string text = string.Empty;
	public bool tashkeel = true;
	public bool hinduNumbers = true;
	
	public virtual void Start () {
		gameObject.guiText.text = ArabicFixer.Fix(text,tashkeel,hinduNumbers);
		}
	
	public virtual void Update () {
	}
}
