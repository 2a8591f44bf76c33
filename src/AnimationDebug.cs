/*
 * Editor-only overlay showing the professor's horizontal speed and the most heavily weighted
 * animation clip. Start removes the component outside the editor. OnGUI scans every state of
 * AnimationController's animation target, keeps the one with the largest weight, and prints its
 * name, weight, speed and normalized time along with the velocity.
 */
using UnityEngine;

[RequireComponent(typeof(AnimationController))]
public class AnimationDebug : MonoBehaviour {
	private AnimationController animationController;
	private CharacterController character;
	
	public virtual void Start (){
		character = (CharacterController)GetComponent(typeof(CharacterController));
		animationController = (AnimationController)GetComponent(typeof(AnimationController));
		
		// Only in editor.
		if (!Application.isEditor)
			Destroy(this);
	}
	
	public virtual void OnGUI (){
		GUI.skin.font = null;
		float animationWeight = 0;
		AnimationState animationState = null;
		// A state with weight 0 never wins, so when nothing is playing the label is skipped.
		foreach (AnimationState state in animationController.animationTarget) {
			if (state.weight > animationWeight) {
				animationWeight = state.weight;
				animationState = state;
			}
		}
		Vector3 characterVelocity = character.velocity;
		Vector3 horizontalVelocity = characterVelocity;
		// Zeroing y keeps jumps and falls out of the speed: a velocity of (3,5,4) gives 5.
		horizontalVelocity.y = 0;
		
		float speed = horizontalVelocity.magnitude;
		if (animationState)	{
			GUI.Label(new Rect(10, 70, 400, 60), string.Format(@"Vel: {5}  Speed: {0:0.000}
Animation: {1}
  * weight {2:0.00}  speed {3:0.00} time {4:0.00}", new object[] {speed, animationState.name, animationState.weight, animationState.speed, animationState.normalizedTime, characterVelocity}));
		}
	}
}
