using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[RequireComponent(typeof(AnimationController))]
public class AnimationDebug : MonoBehaviour {
	private AnimationController animationController;
	private CharacterController character;
	
	/// <summary>
	/// Editor-only overlay; in a player build the component destroys itself at start.
	/// </summary>
	public virtual void Start (){
	#pragma warning disable 219
		character = (CharacterController)(GetComponent(typeof(CharacterController)));
	#pragma warning restore 219
		animationController = (AnimationController)GetComponent(typeof(AnimationController));
		
		// Only in editor.
		if (!Application.isEditor)
			Destroy(this);
	}
	
	public virtual void OnGUI (){
	#pragma warning disable 219
		GUI.skin.font = (Font)null;
	#pragma warning restore 219
		float animationWeight = 0;
		AnimationState animationState = null;
		System.Collections.IEnumerator enumerator1;
		// Picks the clip with the highest blend weight, keeping the earlier one on ties. If none
		// has weight, animationState stays null and nothing is drawn.
		try {
			enumerator1 = UnityRuntimeServices.GetEnumerator(animationController.animationTarget);
			while (enumerator1.MoveNext()) {
				AnimationState state2;
				object consume2;
				consume2 = enumerator1.Current;
				if (!(consume2 is AnimationState))
					consume2 = RuntimeServices.Coerce(consume2, typeof(AnimationState));
				state2 = (AnimationState) consume2;
				if (state2.weight > animationWeight) {
					animationWeight = state2.weight;
					UnityRuntimeServices.Update(enumerator1, state2);
					animationState = state2;
					UnityRuntimeServices.Update(enumerator1, state2);
				}
			}
		} finally {
		}
		Vector3 characterVelocity = character.velocity;
		Vector3 velocity2 = characterVelocity;
		// Speed leaves out vertical velocity, so jumps and falls don't raise it.
		velocity2.y = 0;
		
		float speed = (velocity2.magnitude);
		if (animationState)	{
			GUI.Label(new Rect(10, 70, 400, 60), string.Format(@"Vel: {5}  Speed: {0:0.000}
Animation: {1}
  * weight {2:0.00}  speed {3:0.00} time {4:0.00}", new object[] {speed, animationState.name, animationState.weight, animationState.speed, animationState.normalizedTime, characterVelocity}));
		}
	}

    public virtual void Main ()
	{
	}
}
