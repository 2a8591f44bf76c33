/*
 * An attachable Unity component; its virtual Start and Update hooks perform nothing unless a
 * subclass overrides them.
 */
using System;
using UnityEngine;

[Serializable]
public class World3 : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
