/*
 * Places this object ten units behind target on z each frame, keeping its x and y.
 */
using System;
using UnityEngine;

[Serializable]
public class ProfessorFollow : MonoBehaviour
{
    public Transform target;
	
	public virtual void LateUpdate()
	{
		float z = target.position.z - 10;
		Vector3 position = transform.position;
		position.z = z;
		transform.position = position;
	}
}
