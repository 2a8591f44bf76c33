/*
 * Empty behaviour whose OnEnable hook does nothing when the component activates.
 */
using UnityEngine;

public class Achievements : MonoBehaviour {
	public virtual void OnEnable (){
	}
}
