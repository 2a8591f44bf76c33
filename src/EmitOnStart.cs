/*
 * Disables continuous emission on start and instead emits one burst from the legacy particle
 * emitter.
 */
using UnityEngine;

public class EmitOnStart : MonoBehaviour 
{
	public virtual void Start()
	{
		particleEmitter.emit = false;
		particleEmitter.Emit();
	}
}
