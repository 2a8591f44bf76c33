/*
 * Each OnGUI pass sets the shared GUI tint to white at half alpha, so GUI drawn after it is half
 * transparent.
 */
using UnityEngine;

public class HalfAlpha : MonoBehaviour 
{
	public virtual void OnGUI ()
	{

		GUI.color = new Color(1,1,1,0.5f);

	}
}
