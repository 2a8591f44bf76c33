/*
 * Stretches its transform to the screen size in Awake and draws a texture over the whole screen
 * every GUI pass, using that scale as the size.
 */
using UnityEngine;
using System.Collections;// To use IEnumerator
using System.Collections.Generic;// To use List
using System;// To use [Serializable]

[Serializable]
public class IntroUI : MonoBehaviour
{
	public Texture2D		theTexture;
	private float			StartTime;
	public float			rate = 2;
	public float			appear = 4;
	private Transform		thisTransform;
	private float width = 0;
	private float height = 0;
	private float center = 0;
	
	public void Awake () 
	{
		thisTransform = transform;
		width = Screen.width;
		height = Screen.height;
		Vector3 scale = thisTransform.localScale;
		scale.y = height;
		scale.x = width;
		thisTransform.localScale = scale;
		
		// Because scale.y was just set to the screen height, this gives zero; at a height of 480
		// it is 240 minus 240.
		center = height /2-thisTransform.localScale.y/2;

		StartTime = Time.time;
	}

	public 	void OnGUI ()
	{
		// The texture is drawn at the scale taken in Awake, so a later change of screen size is
		// not picked up.
		GUI.DrawTexture(new Rect(0,center, thisTransform.localScale.x, thisTransform.localScale.y), theTexture);
	}
}
