/*
 * Once at Start, sets this object's TextMesh to the text field passed through ArabicFixer.Fix with
 * the tashkeel and hinduNumbers options.
 */
using UnityEngine;
using ArabicSupport;


public class Fix3dTextJS : MonoBehaviour {
    public string text = string.Empty;
    public bool tashkeel = true;
    public bool hinduNumbers = true;

    public virtual void  Start (){
        ((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text =     ArabicFixer.Fix(text, tashkeel, hinduNumbers);
    }
	
    public virtual void  Update (){
    }
}
