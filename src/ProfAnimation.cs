using System;
using UnityEngine;

[Serializable]
public class ProfAnimation : MonoBehaviour
{
    public Animation animationTarget;
    public String currentAnim;
	
	public virtual void Start()
	{
	}
	
	/// <summary>
	/// currentAnim plays while there is no axis input. Axis input plays instead, with vertical taking
	/// priority over horizontal: up gives Run1, down gives Run2, right gives Jump1, left gives Jump2.
	/// </summary>
	public virtual void Update()
	{
		if (Input.GetAxis("Vertical") == 0 && Input.GetAxis("Horizontal") == 0)
		{
			animationTarget.Play(currentAnim);
		}
		if (!(Input.GetAxis("Vertical") > 0))
		{
			if (!(Input.GetAxis("Vertical") < 0))
			{
				if (!(Input.GetAxis("Horizontal") > 0))
				{
					if (Input.GetAxis("Horizontal") < 0)
					{
						animationTarget.Play("Jump2");
					}
				}
				else
				{
					animationTarget.Play("Jump1");
				}
			}
			else
			{
				animationTarget.Play("Run2");
			}
		}
		else
		{
			animationTarget.Play("Run1");
		}
	}
}
