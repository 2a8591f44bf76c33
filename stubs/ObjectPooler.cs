// Working replacement for the common community ObjectPooler script: a pool of inactive clones of
// one object, made at start, that grows when none is free.
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler : MonoBehaviour
{
	public static ObjectPooler current;
	public GameObject pooledObject;
	public int pooledAmount = 20;
	List<GameObject> pooled = new List<GameObject>();

	void Awake() => current = this;

	void Start()
	{
		for (int i = 0; i < pooledAmount; i++) pooled.Add(NewObject());
	}

	GameObject NewObject()
	{
		var go = (GameObject)Instantiate(pooledObject);
		go.active = false;
		return go;
	}

	/// <summary>An inactive object of the pool, or a new one when all are in use.</summary>
	public GameObject GetPooledObject()
	{
		pooled.RemoveAll(o => !o);
		foreach (GameObject go in pooled)
			if (!go.active) return go;
		GameObject added = NewObject();
		pooled.Add(added);
		return added;
	}
}
