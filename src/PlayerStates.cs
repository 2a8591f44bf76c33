using System;
using UnityEngine;
[Serializable]
public class PlayerStates : MonoBehaviour
{
	public GameObject[] gameObjects;
	public GameObject[] gameAnimations;
	public SmoothFollow smoothFollow;
	
	public PlayerStates()
	{
	}
	
	/// <summary>
	/// Disables every MonoBehaviour on each listed object that is active. Inactive objects are
	/// skipped, so ResumeObjects must see the same active set to restore exactly what was paused.
	/// </summary>
	public virtual void PauseObjects()
	{
		{
			GameObject[] objects = (GameObject[])gameObjects;
			{
				int i = 0;
				while (true)
				{
					if (!(i < objects.Length))
					{
						break;
					}
					GameObject go = objects[i];
					if (go.active)
					{
						{
							MonoBehaviour[] behaviours = (MonoBehaviour[])go.GetComponents<MonoBehaviour>();
							{
								int j = 0;
								while (true)
								{
									if (!(j < behaviours.Length))
									{
										break;
									}
									MonoBehaviour b = (MonoBehaviour)behaviours[j];
									b.enabled = false;
									j++;
								}
							}
						}
					}
					i++;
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
	
	/// <summary>
	/// gameObjects[0] must be the object that answers the audio pause and resume messages, so keep
	/// its order in the array.
	/// </summary>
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
		{
			GameObject[] animations = (GameObject[])gameAnimations;
			{
				int i = 0;
				while (true)
				{
					if (!(i < animations.Length))
					{
						break;
					}
					GameObject go = animations[i];
					// Every entry in gameAnimations needs an Animation component, or this cast and
					// access fail.
					Animation auxAnim = (Animation)go.GetComponent(typeof(Animation));
					auxAnim.enabled = false;
					i++;
				}
			}
		}
	}
	
	/// <summary>
	/// The camera is repositioned before it is re-enabled so it does not smooth in from its stale
	/// paused position. Nothing happens if it was never paused.
	/// </summary>
	public virtual void ResumeCamera()
	{
		if (!((Behaviour)smoothFollow).enabled)
		{
			smoothFollow.Reposition();
			smoothFollow.enabled = true;
		}
	}
	
	public virtual void ResumeObjects()
	{
		{
			GameObject[] objects = (GameObject[])gameObjects;
			{
				int i = 0;
				while (true)
				{
					if (!(i < objects.Length))
					{
						break;
					}
					GameObject go = objects[i];
					if (go.active)
					{
						{
							MonoBehaviour[] behaviours = (MonoBehaviour[])go.GetComponents<MonoBehaviour>();
							{
								int j = 0;
								while (true)
								{
									if (!(j < behaviours.Length))
									{
										break;
									}
									MonoBehaviour b = (MonoBehaviour)behaviours[j];
									b.enabled = true;
									j++;
								}
							}
						}
					}
					i++;
				}
			}
		}
	}
	
	public virtual void ResumeAnimations()
	{
		{
			GameObject[] animations = (GameObject[])gameAnimations;
			{
				int i = 0;
				while (true)
				{
					if (!(i < animations.Length))
					{
						break;
					}
					GameObject go = animations[i];
					Animation auxAnim = (Animation)go.GetComponent(typeof(Animation));
					auxAnim.enabled = true;
					i++;
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
