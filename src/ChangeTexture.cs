/*
 * On Awake, applies the texture set for the current world to each material of this renderer. The
 * static character field holds the chosen professor and is read by AnimationController.
 */
using UnityEngine;
using System;

public class ChangeTexture : MonoBehaviour {
	public Texture[] textWorld1;
	
	public Texture[] textWorld2;
	
	public Texture[] textWorld3;
	
	[NonSerialized]
	public static int character = 1;
	private Texture[] currentTexture;
	
	public virtual void Awake (){
		exchangeTexture(Environment.world);
	}
	
	public virtual void exchangeTexture (int world){
		if (world==0)
		{
			currentTexture=textWorld1;
		}
		else if (world==1)
		{
			currentTexture=textWorld2;
		}
		else if (world == 2)
		{
			currentTexture=textWorld3;
		}
		if (renderer)
		{
			// Material i takes texture i, so each set needs at least as many entries as the
			// renderer has materials.
			if (currentTexture.Length>0)
			{
				for (int i=0; i<renderer.materials.Length;i++)
				{
					renderer.materials[i].SetTexture("_MainTex",currentTexture[i]);
				}
			}
		}
	}
}
