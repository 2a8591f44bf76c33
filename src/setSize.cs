using UnityEngine;

public class setSize : MonoBehaviour 
{
	public virtual void Awake () 
	{
		// Only y changes. x and z keep their scale.
		float i = 0.6f;
	
		Vector3 scale = transform.localScale;
		scale.y = i;
		transform.localScale = scale;
	
	}
}
