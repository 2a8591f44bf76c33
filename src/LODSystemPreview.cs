using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Holds preview settings and results only; this class itself runs no calculation.
/// </summary>
public class LODSystemPreview : MonoBehaviour {
	// Script Preview LOD System
	public Mesh sMesh;
	public bool isCalculated;		// to do calculation once
	public bool isPreview;
	public Mesh tmpMesh;
	public string tmpMeshName = string.Empty;
	public float ratio = 0.5f;
	public float smoothAngle = 45f;
	public UnityScript.Lang.Array selectedPos = new UnityScript.Lang.Array();	// selected indices
}
