/*
 * Lifts this obstacle 10 units above its starting local position for every frame in which the
 * player's current animation is "Slide", and puts it back otherwise.
 */
using UnityEngine;

public class moveObstacle : MonoBehaviour 
{

	public GameObject player;
	private AnimationController AnimationScript;
	
	public Vector3 ObstaclePos;

	
	public virtual void Start()
	{
	
		// Needs an object named professor that has an AnimationController; without one, Start
		// throws and Update keeps failing.
		player = GameObject.Find("professor");
		AnimationScript = (AnimationController)player.GetComponent("AnimationController");
		// The starting position is captured once, so any other move of this object is overwritten
		// on the next frame.
		ObstaclePos = this.transform.localPosition;
		
	
	}

	public virtual void Update()
	{
		if(AnimationScript.currentAnimate == "Slide")
			this.transform.localPosition = ObstaclePos + new Vector3(0,10,0);
		else
			setObstacle();

	}
	
	public virtual void setObstacle()
	{

		this.transform.localPosition = ObstaclePos;
	}
}
