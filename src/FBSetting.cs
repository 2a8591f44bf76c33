/*
 * Shows a Facebook connect or logout label and keeps the click message on the same object's
 * SendMessageInClick in step with it. Start picks the state from gameResources.isLogin, and the
 * notification handlers switch the label key and message name when a connect or logout succeeds.
 */
using UnityEngine;
using System.Collections;// To use IEnumerator
using System.Collections.Generic;// To use List
using System;// To use [Serializable]

[Serializable]
public class FBSetting : MonoBehaviour {
	
	public UILocalize fbTxt;
	public string fbMessage;
	private	SendMessageInClick	MsgScript;

    public  void Start(){

		// This requires a SendMessageInClick on the same object; every later handler writes its
		// functionName.
		MsgScript  		= 	(SendMessageInClick)this.GetComponent(typeof(SendMessageInClick));
		if (gameResources.isLogin) {
			fbTxt.setKey("Logout"); 	fbMessage = "logoutFB";
		} else {
			fbTxt.setKey("Connect"); 	fbMessage = "connectFB";
		}
			MsgScript.functionName 	= 	fbMessage;

		// Observers are registered under the handler method names, so these strings must match
		// connectFBSuccess and logoutFBSuccess below.
		NotificationCenter.DefaultCenter().AddObserver(this, "connectFBSuccess");
		NotificationCenter.DefaultCenter().AddObserver(this, "logoutFBSuccess");
    }


	public IEnumerator connectFBSuccess() {
		fbTxt.gameObject.active = false;
		fbTxt.setKey("Logout");
		// When run as a coroutine, the label stays hidden for one frame between the key change and
		// being shown again.
		yield return 0;
		fbTxt.gameObject.active = true;
		MsgScript.functionName 	= "logoutFB";
    }
	
	public void logoutFBSuccess() {
		fbTxt.gameObject.active = false;
		fbTxt.setKey("Connect");
		fbTxt.gameObject.active = true;
		MsgScript.functionName 	= "connectFB";
	}



}
