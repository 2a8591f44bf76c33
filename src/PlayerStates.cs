/*
 * Pause and resume helpers. They switch every MonoBehaviour on the active entries of gameObjects
 * on or off, switch the Animation component on each gameAnimations entry, and control the camera
 * follow. Inactive objects are skipped in both directions, so an object activated while paused
 * keeps its behaviours as they are. The music calls go only to gameObjects[0], so that entry must
 * receive pauseAll, pauseSteps and their resume counterparts.
 */
using System;
using UnityEngine;
[Serializable]
public class PlayerStates : MonoBehaviour
{
	public GameObject[] gameObjects;
	public GameObject[] gameAnimations;
	public SmoothFollow smoothFollow;
	
	public virtual void PauseObjects()
	{
		for (int i = 0; i < gameObjects.Length; i++)
		{
			GameObject go = gameObjects[i];
			if (go.active)
			{
				MonoBehaviour[] behaviours = go.GetComponents<MonoBehaviour>();
				for (int j = 0; j < behaviours.Length; j++)
				{
					behaviours[j].enabled = false;
				}
			}
		}
	}
	
	public virtual void PauseCamera()
	{
		smoothFollow.enabled = false;
	}
	
	public virtual void ResumeCameraFollow()
	{
		smoothFollow.resumeFollow();
	}
	
	public virtual void PauseMusic()
	{
		gameObjects[0].SendMessage("pauseAll");
		gameObjects[0].SendMessage("pauseSteps");
	}
	
	public virtual void ResumeMusic()
	{
		gameObjects[0].SendMessage("resumeAll");
		gameObjects[0].SendMessage("resumeSteps");
	}
	
	public virtual void PauseAnimations()
	{
		for (int i = 0; i < gameAnimations.Length; i++)
		{
			GameObject go = gameAnimations[i];
			Animation auxAnim = (Animation)go.GetComponent(typeof(Animation));
			auxAnim.enabled = false;
		}
	}
	
	public virtual void ResumeCamera()
	{
		// Only a disabled follow is repositioned before it is re-enabled, so calling this while it
		// is running changes nothing.
		if (!smoothFollow.enabled)
		{
			smoothFollow.Reposition();
			smoothFollow.enabled = true;
		}
	}
	
	public virtual void ResumeObjects()
	{
		for (int i = 0; i < gameObjects.Length; i++)
		{
			GameObject go = gameObjects[i];
			if (go.active)
			{
				MonoBehaviour[] behaviours = go.GetComponents<MonoBehaviour>();
				for (int j = 0; j < behaviours.Length; j++)
				{
					behaviours[j].enabled = true;
				}
			}
		}
	}
	
	public virtual void ResumeAnimations()
	{
		for (int i = 0; i < gameAnimations.Length; i++)
		{
			GameObject go = gameAnimations[i];
			Animation auxAnim = (Animation)go.GetComponent(typeof(Animation));
			auxAnim.enabled = true;
		}
	}
}
