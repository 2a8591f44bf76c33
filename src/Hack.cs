/*
 * Watches one finger's swipes and advances a seven-step code; completing it activates the Cheat
 * object. Update turns each touch into at most one direction, and the step methods move codeState
 * along the sequence up, right, right, left, left, down. Any swipe that does not fit the current
 * step resets the code to one.
 */
using UnityEngine;
using System.Collections;// To use IEnumerator
using System.Collections.Generic;// To use List
using System;// To use [Serializable]

public enum CodeState
{
	one,
	two,
	three,
	four,
	five,
	six,
	seven
}

[Serializable]
public class Hack : MonoBehaviour {
	/// <summary>
	/// Goes from WaitingForFirstTouch to WaitingForMovement to MovingCharacter; no case handles
	/// MovingCharacter, so it returns to the start only when every finger is lifted.
	/// </summary>
	private	ControlState 	state = ControlState.WaitingForFirstTouch;
	private int fingerDown;
	private Vector2 fingerDownPosition;

	private Direct direct = Direct.none;

	public	Transform		Cheat;

	public	CodeState		codeState = CodeState.one;
    public void  Start (){
	}

    public void  Update (){		
	
		int i = 0;
		Touch	touch = new Touch();
		Touch[] touches = Input.touches;				
		int touchCount = Input.touchCount;			

			// Lifting every finger is the only way to re-arm the detector for the next swipe.
			if (touchCount == 0) {
				state = ControlState.WaitingForFirstTouch;
				fingerDown = -1;
				
			} else {
				Touch currentTouch = new Touch();			
				bool isCurrentTouch = false;
				switch (state) {
				case ControlState.WaitingForFirstTouch:
					for (i = 0; i < touchCount; i++) {
						touch = touches[i];
						
						// The tracked finger is the first one in the array that is still down; its
						// id and start point are kept for the movement test.
						if (touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended) {
	                        state = ControlState.WaitingForMovement;
	                        fingerDown = touch.fingerId;
	                        fingerDownPosition = touch.position;
	                        break;
						}						
					}
						break;
				case ControlState.WaitingForMovement: 
					for (i = 0; i < touchCount; i++) {
						touch = touches[i];	                	
						if ((touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)) {
							if (touch.fingerId == fingerDown) {
		                    	currentTouch = touch;
		                    	isCurrentTouch = true;
		                    	break;
							}
						}
					}
					
						if (isCurrentTouch) {
							Vector2 v 	= fingerDownPosition;
							Vector2 v1 	= currentTouch.position;
							float yDif 	= v1.y - v.y;
							float xDif 	= v1.x - v.x;

							// A swipe counts once the finger has moved more than 10 pixels on
							// either axis; for example, a 12 by 30 move is vertical because 30 is
							// larger, and equal distances go to the horizontal branch.
							if (Mathf.Abs(yDif) > 10 || Mathf.Abs(xDif) > 10) {
								if (Mathf.Abs(yDif) > Mathf.Abs(xDif)) {
									if (v1.y > v.y) {
										direct = Direct.Up;
										stepCodeUp();

											Debug.Log("up  " + codeState);
									} else {
										direct = Direct.Down;
											stepCodeDown();

											Debug.Log("down  " + codeState );
									}   
								} else {
	                        			if (xDif > 0) {
		                            			direct = Direct.Right;		
												stepCodeRight();
		                            					Debug.Log("right  " + codeState);
													 	
                        			} else if (xDif < 0) {
			                            	direct = Direct.Left;
											stepCodeLeft();											
												Debug.Log("left  " + codeState);
                        			}
								}

								// Leaving WaitingForMovement here means a long drag yields one
								// swipe, not one per frame.
								state = ControlState.MovingCharacter;
							}
						}
					break;
				}
			}
	}


	/// <summary>
	/// An up swipe starts the code from one; from any other step, including two, it resets to one.
	/// </summary>
	public void	stepCodeUp() {
		if (codeState == CodeState.one) 
			codeState = CodeState.two;
		else 
			codeState = CodeState.one;
	}

	/// <summary>
	/// Two right swipes in a row take two to three, then three to four.
	/// </summary>
	public void	stepCodeRight() {
		if (codeState == CodeState.two ) 
			codeState = CodeState.three;
		else if (codeState == CodeState.three )
			codeState = CodeState.four;			
		else 
			codeState = CodeState.one;
	}

	public void	stepCodeLeft() {
		if (codeState == CodeState.four) 
			codeState = CodeState.five;
		else if (codeState == CodeState.five)
			codeState = CodeState.six;
		else 
			codeState = CodeState.one;
	}

	/// <summary>
	/// Only the down swipe from six completes the code; for example, the path one, two, three,
	/// four, five, six, seven needs exactly six swipes.
	/// </summary>
	public void	stepCodeDown() {
		if (codeState == CodeState.six) {					
			codeState = CodeState.seven;
			Cheat.gameObject.SetActiveRecursively(true);
		} else 
			codeState = CodeState.one;
	}
}
