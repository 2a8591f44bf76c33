using UnityEngine;
using System.Collections;// To use IEnumerator
using System.Collections.Generic;// To use List
using System;// To use [Serializable]

[Serializable]
public class MessageUI : MonoBehaviour {
	public Transform[] trans;
	public Transform target;

	
	/// <summary>
	/// Sends the message to each transform in trans in order. Unity logs an error for an object
	/// with no receiver.
	/// </summary>
	public void MessageRoot (string FunctionName) {
		for (int i = 0; i<trans.Length; i++)
		{
			trans[i].SendMessage(FunctionName);
		}
	}
	
	public void MessageTarget (string FunctionName) {
			target.SendMessage(FunctionName);
	}

}
