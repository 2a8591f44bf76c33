/*
 * On wake, sets only this object's local y scale to 0.6.
 */
using UnityEngine;

public class setSize : MonoBehaviour 
{
	public virtual void Awake () 
	{
		Vector3 scale = transform.localScale;
		scale.y = 0.6f;
		transform.localScale = scale;
	
	}
}
