using System;
using UnityEngine;

[Serializable]
public class World2 : MonoBehaviour
{
	public World2()
	{
	}

	/// <summary>
	/// Unity calls Start once, before this component's first Update.
	/// </summary>
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
