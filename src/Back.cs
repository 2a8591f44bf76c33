/*
 * Loads the scene at the given build index when backClicked is called.
 */
using UnityEngine;
using System;

public class Back : MonoBehaviour {
	public virtual void backClicked (int Index){
		Application.LoadLevel(Index);
	}
}
