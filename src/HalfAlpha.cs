using UnityEngine;

public class HalfAlpha : MonoBehaviour 
{
	public virtual void OnGUI ()
	{

		// Zero alpha makes GUI drawn with this tint invisible.
		GUI.color = new Color(1,1,1,0);

	}
}
