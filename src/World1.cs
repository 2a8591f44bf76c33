/*
 * Holds six Transform references for assignment in the Inspector; its virtual Unity lifecycle
 * methods Awake, Start and Update do no work themselves.
 */
using System;
using UnityEngine;

[Serializable]
public class World1 : MonoBehaviour
{
	public Transform fog1_effect1;
	public Transform fog2_effect1;
	public Transform fog1_effect2;
	public Transform fog2_effect2;
	public Transform current_particle1;
	public Transform current_particle2;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
