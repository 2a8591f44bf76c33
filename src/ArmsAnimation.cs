/*
 * Plays raise and lower animations on a gear and a set of arms. AnimationUp starts the gear's
 * default clip and, 0.4 seconds later, each arm's ArmN_Anim2; AnimationDown plays Gear1 and each
 * ArmN_Anim1 at once.
 */
using UnityEngine;

public class ArmsAnimation : MonoBehaviour {
	public Animation[] animationTarget;
	public Animation Gear;
	
	public string currentState;
	public string previousState;
	private string Down = "Down";
	private string Up = "Up";
	
	public virtual void Start ()
	{
		currentState=Up;
		previousState=Down;
	}
	
	
	public virtual System.Collections.IEnumerator AnimationUp ()
	{
		Gear.Play();
		yield return new WaitForSeconds(0.4f);
		for (int i=0; i<animationTarget.Length; i++)
		{
			// Clip names are 1-based: element 0 plays Arm1_Anim2.
			animationTarget[i].Play("Arm" + (i+1) + "_Anim2");
		}
	}
	
	public virtual void AnimationDown ()
	{
		Gear.Play("Gear1");
		for (int i=0; i<animationTarget.Length; i++)
		{
			animationTarget[i].Play("Arm" + (i+1) + "_Anim1");
		}
	}
}
