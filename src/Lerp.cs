using UnityEngine;
using System.Collections;// To use IEnumerator
using System.Collections.Generic;// To use List
using System;// To use [Serializable]

[Serializable]
public class Lerp : MonoBehaviour {
	public Transform start;
	public Transform end;
	public float min;
	public float max;
	public float increment;

	/// <summary>
	/// Overwrites any inspector values for min, max and increment with 0, 5 and 5.
	/// </summary>
	public void Start () {
		min = 0;
		max = 5;
		increment = 5;
	}

	/// <summary>
	/// Moves one unit along local z every frame, so the speed depends on the frame rate.
	/// </summary>
	public void Update () {
		transform.Translate(0,0,1);
	}
}
