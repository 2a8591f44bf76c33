/*
 * A Unity component whose virtual Start and Update do no work unless overridden.
 */
using System;
using UnityEngine;

[Serializable]
public class World2 : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
