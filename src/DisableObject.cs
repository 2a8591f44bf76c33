/*
 * Deactivates its own game object when disableGameObject is called.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour {
	
	public void disableGameObject(){
		gameObject.active = false;
	}
}
