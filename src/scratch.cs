/*
 * Sizes a transform from the screen dimensions and slides it vertically between two y positions
 * over duration seconds. Start reads the screen size with 30 units added to height, and to width
 * when moreScratch is set, scales the object according to ui_pos, and computes for up or down a y
 * just past the screen edge and one just inside it. Update eases y toward the end point each
 * frame; the other layouts just disable the component. Reset and CompleteAnimation swap the
 * endpoints and restart the slide.
 */
using UnityEngine;

public enum UIPos {
	up,
	down,
	stretch,
	centerBackGround
}

[System.Serializable]
public class Scratch : MonoBehaviour 
{
	//------------< PUBLIC >------------------------------------//
	 public  UIPos ui_pos = UIPos.up ;
	public  bool swap ;
	public  bool moreScratch ;
	
	//------------< PRIVATE >-----------------------------------//
	 private  float width ;
	 private  float height ;
	 private  Transform thisTransform ;
	 private  float pos1 ;
	 private  float pos2 ;
	 private  float p1  ;
	 private  float p2  ;
	 private  float startTime ;
	 public  float duration = 5.0f;

	/***********************************************/



	public void Start() {

		thisTransform = transform;
		startTime = Time.time;


		if (Application.platform == RuntimePlatform.Android) {
			
			// On Android the device resolution is used rather than the window size.
			Resolution res = Screen.currentResolution;
			width = res.width;
			height = res.height;

			/**
			* add more scratch
			*/
			if(moreScratch)
				width += 30;
		
			height += 30;

		}else{
			width = Screen.width;
			height = Screen.height;

			/**
			* add more scratch 
			*/
			if(moreScratch)
				width += 30;
		
			height += 30;
		}


			



		//-----------< UP OR DOWN >--------------------------//
		Vector3 scale = thisTransform.localScale;
		if(ui_pos == UIPos.stretch){

			//stretch
			scale.x = Screen.width;
			scale.y = Screen.height;


		}else if (ui_pos ==UIPos.centerBackGround){

			//stretch
			scale.x =height * scale.x /  scale.y;
			scale.y = height;


		}else{
			// Up and down fit the width and keep aspect: scale 4×1 with width 800 becomes 800×200.
			scale.y =width * scale.y /  scale.x;
			scale.x = width;
		}
		thisTransform.localScale = scale;

		//-----------< SCRATCH POSITION >--------------------------//
		if(ui_pos == UIPos.up ){

		   // Padded height 510 and scale y 200 give pos1 355, the object entirely past the top
		   // edge, and pos2 155, its top flush with that edge.
		   float deltaHeight1 = ((height / 2) + (thisTransform.localScale.y /2));
		   float deltaHeight2 = ((height / 2) - (thisTransform.localScale.y /2));

		  pos1 = deltaHeight1;
		  pos2 = deltaHeight2;

		}else if (ui_pos == UIPos.down ){
			
			 float deltaHeight1 = -((height / 2) + (thisTransform.localScale.y /2));
			 float deltaHeight2 = -((height / 2) - (thisTransform.localScale.y /2));
			 pos1 = deltaHeight1;
			 pos2 = deltaHeight2;
		}


		/***********************< for swap order >***************************/
		if(swap){
			float tmp;
			tmp = pos1;
			pos1 = pos2;
			pos2 = tmp;
		}

		// p1 and p2 are the live lerp ends; pos1 and pos2 keep the pair for later swaps.
		p1 = pos1;
		p2 = pos2;

		/***********************< increase scratch position >***************************/
		if(moreScratch){

			// Growing after the positions are computed leaves pos1 and pos2 unchanged.
			Vector3 bigger = thisTransform.localScale;
			bigger.y = bigger.y + 10 ;
			bigger.x = bigger.x + 10 ;
			thisTransform.localScale = bigger;
		}
			
	}
	
	public void Update () {
		//-----------< SCRATCH POSITION >--------------------------//
		if(ui_pos == UIPos.up ){
			// p1 takes the new y each frame, so every lerp starts from the current point and the
			// motion slows near p2; Lerp clamps, so it ends exactly on p2.
			float value = Mathf.Lerp(p1 ,p2 , (Time.time - startTime)/duration);
			Vector3 position = thisTransform.localPosition;
			position.y = value;
			thisTransform.localPosition = position;
			p1 = transform.localPosition.y;
			
		}else if (ui_pos == UIPos.down ){
			float value2 = Mathf.Lerp(p1 ,p2 , (Time.time - startTime)/duration);
			Vector3 position2 = thisTransform.localPosition;
			position2.y = value2;
			thisTransform.localPosition = position2;
			p1 = transform.localPosition.y;

		}else{
			// The stretch and centerBackGround layouts have no slide, so the component switches
			// itself off.
			this.enabled = false;
		}
	}

	/// <summary>
	/// Swaps the stored ends rather than setting a fixed order, so each call reverses the previous
	/// direction; CompleteAnimation differs only in the swap flag it leaves.
	/// </summary>
	public void Reset ( ) { 
		swap = false;
		startTime = Time.time;
		float tmp;
		tmp = pos1;
		pos1 = pos2;
		pos2 = tmp;
		startTime = Time.time;
		p1 = pos1;
		p2 = pos2;
		this.enabled = true;
	}

	public void CompleteAnimation ( ) { 
		swap = true;
		float tmp;
		tmp = pos1;
		pos1 = pos2;
		pos2 = tmp;
		startTime = Time.time;
		p1 = pos1;
		p2 = pos2;
		this.enabled = true;
	}
	
		/***********************************************/

}
