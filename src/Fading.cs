using UnityEngine;
using System.Collections;// To use IEnumerator
using System.Collections.Generic;// To use List
using System;// To use [Serializable]

public enum FadeType
{
	fade_in,
	fade_out
}

[Serializable]
public class Fading : MonoBehaviour 
{
	public Texture2D		theTexture;
	private float			StartTime;
	public float			appear = 4;
	public float			rate;
	
	public FadeType			fadeType;
	
	public void OnLevelWasLoaded () 
	{
		// Record the time at which the level finished loading
		StartTime = Time.time;
	}
	
    public void Start ()
	{
		StartTime = Time.time;
	}

   /// <summary>
   /// The object destroys itself once `rate` seconds have passed since StartTime. With rate left at
   /// 0, that happens on the first Update.
   /// </summary>
   public void  Update (){
        if (Time.time - StartTime >= rate)
            Destroy(gameObject);
   }
	
	public 	void OnGUI ()
	{
		//Set the colour of the texture whilst it is being displayed
	    GUI.color = Color.black;
	
		//Are we fading from black into the level
		if (fadeType == FadeType.fade_in) 
		{
		
	        // Lerp clamps its fraction, so alpha runs from 1 to 0 over `appear` seconds and then
	        // stays at 0. For example, appear 4 at 2 s gives 0.5.
	        float alpha = Mathf.Lerp(1.0f, 0.0f, ((Time.time - StartTime)/appear));
	        Color BkColor = GUI.color;
	        BkColor.a = alpha;
	        GUI.color = BkColor;
		}
		else
		{
		    float alpha = Mathf.Lerp(0.0f, 1.0f, ((Time.time - StartTime)/appear));
		    Color BkColor = GUI.color;
		    BkColor.a = alpha;
		    GUI.color = BkColor;			
		}

		// The texture is tinted black with the alpha set above, whatever colours it has.
		GUI.DrawTexture(new Rect(0.0f,0.0f, Screen.width, Screen.height), theTexture);
	}
	

}
