/*
 * Runs a lane-based runner character. Each frame, Update reads touch (or, in one mode, tilt) input
 * according to gameState and turns it into a pending Direct value. Sideways commands move the
 * current wayPoint to a neighbouring waypoint and start a MoveObject coroutine that slides the
 * CharacterController across. CharacterControl applies jump, slide, gravity and constant forward
 * motion, while LookAt steers toward wayPoint. LateUpdate advances wayPoint along the track,
 * detects a fall below y -2 to enter gameOver, and recycles the particle effects; FixedUpdate
 * raises Time.timeScale on a timer up to 3. Start needs Environment.TargetBlock and an object
 * named "UI" to exist.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// Queued vertical action for a swipe made while airborne. CharacterControl sets it and clears it
/// on landing; while it is not none, Update does not reset touch tracking even with no fingers
/// down.
/// </summary>
public enum NextAnim{
	none,
	Jump,
	Slide,
	RollingSlide
}


/// <summary>
/// Gesture stages: a first touch is recorded, then its movement is judged. Once a gesture has
/// produced a command, MovingCharacter blocks further gestures until all fingers lift and the state
/// resets.
/// </summary>
public enum ControlState{
	WaitingForFirstTouch,
	WaitingForMovement,
	MovingCharacter
}

/// <summary>
/// Remembered swipe side that checkWayPoint uses to choose a branch at a two-way fork; cleared once
/// a fork is passed or the player is reset.
/// </summary>
public enum DirectTouch
{
	none1,
	Left1,
	Right1
}

/// <summary>
/// Cause of death passed to uiScript.mission. CharacterControl sets cliff whenever grounded and
/// fall when a jump starts.
/// </summary>
public enum StatOfDead
{
	cliff,
	fall,
	down,
	obstacle,
	nothing
}

/// <summary>
/// Update dispatches on this: run3 judges swipe direction, run2 uses screen halves and vertical
/// swipes, run uses swipes plus tilt, noControl runs physics only, start plays idle, and gameOver
/// starts the death or reset coroutine.
/// </summary>
public enum GameState{
	start,
	run,
	run2,
	run3,
	noControl,
	gameOver
}

/// <summary>
/// Lane relative to neighbouring waypoints: left or right means the waypoint reached has no further
/// neighbour on that side. GetBlockPoint and moveCenter read it.
/// </summary>
public enum PlayerState{
	center,
	left,
	right
}

/// <summary>
/// Pending command from input. CharacterControl consumes Up and Down, the Right_Left_* methods
/// consume the sides, and MoveObject clears it when a slide ends.
/// </summary>
public enum Direct{
	none,
	Up,
	Down,
	Left,
	Right,
	Center
}

public enum TakeDirect{
	none
}


[System.Serializable]
public class TapControl : MonoBehaviour {
	
	public StatOfDead stateOfDead = StatOfDead.fall;
	public float jumpSpeed;
	private UIScript uiScript;
	private int currentY;
	
	public GameState gameState = GameState.start;
	private PlayerState playerState = PlayerState.center;
	
	
	private Transform thisTransform;
	private CharacterController character;
	private AnimationController animationController;
	private Vector3 velocity = Vector3.zero;
	
	private Direct direct = Direct.none;
	private DirectTouch directTouch = DirectTouch.none1;
	private TakeDirect takeDirect = TakeDirect.none;
	private bool stopDirect = false;
	
	private ControlState state = ControlState.WaitingForFirstTouch;
	private NextAnim nextAnim = NextAnim.none;
	/// <summary>
	/// -1 means no finger is being tracked.
	/// </summary>
	private int fingerDown = -1;
	private Vector2 fingerDownPosition;
	private int fingerDownFrame;
	private float firstTouchTime;
	private GameObject spawn;
	 
	public float minimumTimeUntilMove = 0.01f; 

	private Transform wayPoint;
	private Environment environment;
	private Block BlockScript;
	
	private Transform cameraTarget;
	
	private float moveSpeed;
	private Vector3 moveDirection = Vector3.zero;
	
	private bool takePowerUp = false;
	private bool jumpRight = true;
	 
	private float IncreaseSpeed;
	private float TempSpeed;
	
	/// <summary>
	/// Gates tilt steering in Sensor and Sensor2. It is cleared when a lane change starts and set
	/// again when MoveObject finishes, so one tilt yields one move per slide.
	/// </summary>
	private bool ActiveSense;
	 
	/// <summary>
	/// Extra downward pull subtracted from jump velocity; checkWayPoint raises it near absorbing
	/// waypoints and zeroes it elsewhere.
	/// </summary>
	private float makeDown;
	
	/// <summary>
	/// Grows by velocity.y * deltaTime during a jump, so pull increases while rising and eases
	/// while falling; reset to tempGravity on landing.
	/// </summary>
	private float incGravity = 4;
	/// <summary>
	/// Base jump gravity restored on every grounded frame; RightProf and LeftProf change it in 0.1
	/// steps.
	/// </summary>
	public float tempGravity = 4;
	
	private Transform current_particle1;
	private Transform current_particle2;
	public Transform particles;
	private int TrainDistance = 0;
	
	private Transform fog1_effect1;
	private Transform fog2_effect1;
	private Transform sand_effect;
	private Transform snow1_effect1;
	private Transform snow2_effect1;
	private Transform star1_effect1;
	private Transform star2_effect1;
	public GameObject start_effect;
	
	/// <summary>
	/// Counter that updateParticles cycles from 0 to world3_time2 - 1.
	/// </summary>
	private int world3_incr = 0;
	 
	private int world3_time1 = 0;
	private int world3_time2 = 0;

	/// <summary>
	/// Boxed flag alternating 0 and 1 in LateUpdate. It starts null, which is not equal to 0, so
	/// the first frame checks the second particle.
	/// </summary>
	public object seq_particle;
	
	/// <summary>
	/// Reset to 1 by generateParticles; updateParticles shows sand only when it is even.
	/// </summary>
	[System.NonSerialized]
	public static float blockNum;
	
	/// <summary>
	/// Allows run2 side taps. Cleared when a sideways command is issued, and set again when
	/// MoveObject passes 80% or when no neighbouring lane exists.
	/// </summary>
	public bool condControl = true;
	private bool condEnemy = false;
	
	/// <summary>
	/// At a two-way fork with no swipe, true picks a random branch; false sends the player to the
	/// previous block's main waypoint with extra pull.
	/// </summary>
	private bool checkTurn = false;
	//enemy--------------------------------------------
	
	private int current;
	private int previous;
	 
	private float halfWidth;
	private float halfHeight;
	 
	/// <summary>
	/// Screen thirds with integer division before conversion, e.g. width 1080 gives 360 and 720.
	/// </summary>
	private float leftScreen;
	private float rightScreen;
	 
	 
	/// <summary>
	/// Integer division, e.g. height 1920 / 34 = 56 pixels; run2's vertical swipe threshold.
	/// </summary>
	private float deltaHeight;
	private float deltaWidth;
	
	private float errHeight;

	/// <summary>
	/// Fallback target when a block has no main waypoint; aiming at it also adds makeDown.
	/// </summary>
	public Transform profWayPoint;
	 
	 
	/// <summary>
	/// Countdown spent by failed lane changes: while above 0 the command is dropped; when it
	/// reaches 0 it refills to resetLife and the command is kept.
	/// </summary>
	private float life;
	private float resetLife = 2.0f;
	
	private int rateDistance = 500;
	
	/// <summary>
	/// Frames a run2 touch must be held before it counts as a tap: 10 in the middle third, 0 at the
	/// sides unless already moved, 2 after movement.
	/// </summary>
	private float delay;
	
	 
	private float x;
	private bool isMoved;
	
	
	private float ExpX;
	private float ExpY;
	 
	/// <summary>
	/// Keeps LateUpdate from re-entering game over every frame; resetPlayer clears it.
	/// </summary>
	private bool gameOverCond = false;
	// Set while a Dead coroutine waits, so only one runs at a time.
	private bool deadCond = false;
	 
	private GameObject readFile;
	/// <summary>
	/// Copied from gameResources.reAtomizer and passed to Dead; ReAtomize clears it so it is
	/// consumed once.
	/// </summary>
	public bool NotDie;

	//-----------------------------------------------

	public bool DualityCond;
	/// <summary>
	/// Counts short taps in run3; the second one while DualityCond is set triggers getElectronizer
	/// once.
	/// </summary>
	public int DualityCount = 0;


	/// <summary>
	/// When set, game over calls resetPlayer instead of Dead; Convert toggles it.
	/// </summary>
	public bool testPlay = false;

	/// <summary>
	/// Seconds left until the next speed-up in FixedUpdate; refilled from initialIntervalSpeed.
	/// </summary>
	private float intervalSpeed;
	public float initialIntervalSpeed = 15.0f;

	public float speedRate = 0.01f;

	public bool resetCond = false;


	public Transform QEnemy;
	
	/// <summary>
	/// Runs before Start, so life, delay and intervalSpeed hold their initial values before the
	/// first FixedUpdate.
	/// </summary>
	public void Awake(){
		NotDie = gameResources.reAtomizer;
		DualityCond = gameResources.Duality;

		animationController = GetComponent<AnimationController>();
		
		// LateUpdate reads cameraTarget every frame, so a child with this name must exist.
		cameraTarget = transform.FindChild("cameraTarget");
		life = resetLife;
		delay = 0;
		intervalSpeed = initialIntervalSpeed;
		

		readFile = GameObject.Find("Readfile");
	}
	
	public void Start () {
		
		IncreaseSpeed = 13.5f;
		incGravity = tempGravity;
		
		thisTransform = transform;
		uiScript = GameObject.Find("UI").GetComponent<UIScript>();
		
		character = GetComponent<CharacterController>();	
		
		current = previous;
		
		ResetControlState();
		
		// Starting game speed; FixedUpdate and IncSpeed raise it, capped at 3.
		Time.timeScale = 1.4f;
		uiScript.setSpeed(Time.timeScale);
		
		
		spawn = GameObject.Find("PlayerSpawn");
		if(spawn) thisTransform.position = spawn.transform.position;
		
		moveSpeed = 13.5f;
		moveDirection = thisTransform.TransformDirection(Vector3.forward);
		
		environment = (Environment)FindObjectOfType(typeof(Environment));
		
		// Initial target waypoint comes from the Environment's current block, so that static must
		// be assigned before this Start runs.
		BlockScript = Environment.TargetBlock.GetComponent<Block>();
		wayPoint = BlockScript.TargetWayPoint;
		
		ActiveSense = true;
		
		generateParticles(Environment.world);
		
		 deltaHeight = Screen.height / 34;
		
		 errHeight = deltaHeight;
		 
		 deltaWidth = Screen.width / 34;
		
		// On Android the display resolution is used for tap thresholds instead of the Screen size;
		// deltaHeight and deltaWidth still use Screen.
		if(Application.platform == RuntimePlatform.Android){
			Resolution tempResolution = Screen.currentResolution;
	
			halfWidth = tempResolution.width / 2;
			halfHeight = tempResolution.height / 2;
			
			leftScreen = tempResolution.width / 3;
			rightScreen = leftScreen * 2;
		}else{
			halfWidth = Screen.width / 2;
			halfHeight = Screen.height / 2;
			
			leftScreen = Screen.width / 3;
			rightScreen = leftScreen * 2;
		}
		
	 }
	
	/// <summary>
	/// Returns the direction of (dx, dy) in degrees within [0, 360). For example, dx=-1, dy=1 gives
	/// atan(-1) = -45°, plus 180 = 135°; dx=1, dy=-1 gives -45, wrapped to 315. With dx=0, dy &lt;=
	/// 0 yields 270 and dy &gt; 0 yields 90.
	/// </summary>
	public float getAngle(float dx, float dy){
		float theta = 0;
		if(dx != 0)
		{
		   float x = Mathf.Atan(dy / dx) + ((dx < 0)? Mathf.PI : 0);
		   theta = x * Mathf.Rad2Deg;
		   if (!(theta >= 0)) theta += 360;
		} else {
		   theta = (dy <= 0)? 270 : 90;
		}
	    return theta;
	}
	
	/// <summary>
	/// Disables the active effect pair, looks up the world's effects by child name under particles,
	/// resets the cycle counter, and enables them. For world 1 only current_particle1 is replaced
	/// and left inactive, so current_particle2 keeps whatever the previous world set;
	/// updateParticles later shows the sand.
	/// </summary>
	public void generateParticles(int world){
		
	 if(world == 0){
			//fog
			if(particles){
				if(current_particle1) current_particle1.gameObject.SetActiveRecursively(false);
				if(current_particle2) current_particle2.gameObject.SetActiveRecursively(false);
				fog1_effect1 = particles.Find("fog1_effect1");
				fog2_effect1 = particles.Find("fog2_effect1");
				current_particle1 = fog1_effect1;
				current_particle2 = fog2_effect1;
				
				world3_incr = 0;
				
				 world3_time1 = 2;
				 world3_time2 = 3;
				
				current_particle1.gameObject.SetActiveRecursively(true);
				current_particle2.gameObject.SetActiveRecursively(true);
			}
		}else if(world == 1){
			//sand
			if(current_particle1) current_particle1.gameObject.SetActiveRecursively(false);
			if(current_particle2) current_particle2.gameObject.SetActiveRecursively(false);
			sand_effect = particles.Find("sand_effect");
			current_particle1 = sand_effect;
			world3_incr = 0;
			world3_time1 = 2;
			world3_time2 = 3;
		
		}else if(world == 2){
		
			if(current_particle1) current_particle1.gameObject.SetActiveRecursively(false);
			if(current_particle2) current_particle2.gameObject.SetActiveRecursively(false);
			snow1_effect1 = particles.Find("snow1_effect1");
			snow2_effect1 = particles.Find("snow2_effect1");
			current_particle1 = snow1_effect1;
			current_particle2 = snow2_effect1;
			world3_incr = 0;
			
			world3_time1 = 3;
			 world3_time2 = 4;
			
			current_particle1.gameObject.SetActiveRecursively(true);
			current_particle2.gameObject.SetActiveRecursively(true);
		}else{
			if(current_particle1) current_particle1.gameObject.SetActiveRecursively(false);
			if(current_particle2) current_particle2.gameObject.SetActiveRecursively(false);
			star1_effect1 = particles.Find("star1_effect1");
			star2_effect1 = particles.Find("star2_effect1");
			current_particle1 = star1_effect1;
			current_particle2 = star2_effect1;
			
			world3_incr = 0;
			 world3_time1 = 2;
			 world3_time2 = 3;
			
			current_particle1.gameObject.SetActiveRecursively(true);
			current_particle2.gameObject.SetActiveRecursively(true);
		}
		
		blockNum = 1;

	}
	
	/// <summary>
	/// Briefly drops to slow motion, then adds 0.4 to the speed. WaitForSeconds uses scaled time,
	/// so 0.3 s at scale 0.4 lasts 0.75 real seconds. Example: 2.8 becomes 3.2 and is clamped to
	/// 3.0. TempSpeed is also written by FixedUpdate and read by ResetSpeed.
	/// </summary>
	public IEnumerator IncSpeed ()  {
		
		TempSpeed = Time.timeScale;
		Time.timeScale = 0.4f;
		SendMessage("pauseSteps");
		yield return new WaitForSeconds(0.3f);
		
		Time.timeScale = TempSpeed;
		
		SendMessage("resumeSteps");
		float speed = Time.timeScale;
		
		speed += 0.4f;
		if(speed > 3.0f) Time.timeScale = 3.0f;
		else Time.timeScale = speed;	

		uiScript.setSpeed(Time.timeScale);
		
		
	 }
	
	public void ResetSpeed () {
		
		Time.timeScale = TempSpeed;
		uiScript.setSpeed(Time.timeScale);
	 }
	
	/// <summary>
	/// Disabling the component stops Update, LateUpdate and FixedUpdate, but coroutines already
	/// started keep running.
	/// </summary>
	public void OnEndGame () {

		enabled = false;
	 }
	
	/// <summary>
	/// Horizontal speeds of 0.1 or less leave the facing unchanged, since normalizing a near-zero
	/// vector gives an unstable direction.
	/// </summary>
	public void FaceMovementDirection () {
		Vector3 v = character.velocity;
		v.y = 0;
		if(v.magnitude <= 0.1f) return;
		thisTransform.forward = v.normalized;
	 }
	
	/// <summary>
	/// Tilt path: moveRight and moveLeft may jump two lanes at once.
	/// </summary>
	public void Right_Left_Control () {

		if(direct == Direct.Right) moveRight();
		
		if(direct == Direct.Left) moveLeft();
		
	 }
	
	/// <summary>
	/// Swipe and tap path: moveRight2 and moveLeft2 change one lane.
	/// </summary>
	public void Right_Left_Control2 () {

		if(direct == Direct.Right) moveRight2();
		
		if(direct == Direct.Left) moveLeft2();
		
	 }
	
	    /// <summary>
	    /// At a non-main waypoint a Y_WayPoint turns the command into a jump when grounded, and the
	    /// target still shifts left, but no sideways slide starts. With no left neighbour, control
	    /// is returned at once and life decides whether the command is dropped.
	    /// </summary>
	    public void moveLeft2 () {
	     
		WayPoint waypoint_script = wayPoint.GetComponent<WayPoint>();		
		bool condEnv = true;
		if (waypoint_script.main) condEnv = true;
		else{
			condEnv = false;
			if (waypoint_script.Y_WayPoint && character.isGrounded)
			{

				direct = Direct.Up;
		 		velocity.y = jumpSpeed;
		 	}
		}
	    if(waypoint_script.leftWayPoint){

	     	ActiveSense = false;
	     	float dis = Vector3.Distance(wayPoint.position, waypoint_script.leftWayPoint.position);

	     	wayPoint = waypoint_script.leftWayPoint;
	     	waypoint_script = wayPoint.GetComponent<WayPoint>();
			 // Reaching a waypoint that still has a left neighbour counts as center; only the
			 // outermost lane is left.
			 if(waypoint_script.leftWayPoint) playerState = PlayerState.center;
			 else playerState = PlayerState.left;
			 
			// A negative distance slides toward the transform's left over 0.3 s.
			if(condEnv) StartCoroutine(MoveObject(-dis, .3f));
			}else{
				condControl = true;
				life -= Time.deltaTime;
				if(life <= 0) {
					life = resetLife;
				}else{
					direct = Direct.none;
				}
			}
	    }
	 	
	 	/// <summary>
	 	/// Mirror of moveLeft2 toward rightWayPoint, with a positive slide distance.
	 	/// </summary>
	 	public void moveRight2 () {

	 		WayPoint waypoint_script = wayPoint.GetComponent<WayPoint>();
			bool condEnv = true;
			if (waypoint_script.main) condEnv = true;
			else{
				condEnv = false;
				if (waypoint_script.Y_WayPoint && character.isGrounded)
				{

					direct = Direct.Up;
			 		velocity.y = jumpSpeed;
			 	}
			}
		    if(waypoint_script.rightWayPoint){

		     	ActiveSense = false;
		     	
		     	float dis = Vector3.Distance(wayPoint.position, waypoint_script.rightWayPoint.position);
		     	wayPoint = waypoint_script.rightWayPoint;
		     	waypoint_script = wayPoint.GetComponent<WayPoint>();
				 if(waypoint_script.rightWayPoint) playerState = PlayerState.center;
				 else playerState = PlayerState.right;
				 
				if(condEnv) StartCoroutine(MoveObject(dis, .3f));
			}else{
				condControl = true;
				life -= Time.deltaTime;
				if(life <= 0) life = resetLife;
				else direct = Direct.none;
			}
	    }
	    
	    /// <summary>
	    /// Moves up to two lanes. If the right neighbour has its own right neighbour, the target
	    /// skips to it and slides 2*dis - 1, e.g. dis 3 gives 5 units over 0.45 s; otherwise it
	    /// slides dis - 0.5. playerState becomes right either way.
	    /// </summary>
	    public void moveRight () {
	     
	     	WayPoint waypoint_script = wayPoint.GetComponent<WayPoint>();
		    if(waypoint_script.rightWayPoint){

		     	ActiveSense = false;
		     	
		     	float dis = Vector3.Distance(wayPoint.position, waypoint_script.rightWayPoint.position);
		     	wayPoint = waypoint_script.rightWayPoint;
		     	waypoint_script = wayPoint.GetComponent<WayPoint>();
				
				 if(waypoint_script.rightWayPoint)
				 {
				 	wayPoint = waypoint_script.rightWayPoint;
				 	waypoint_script = wayPoint.GetComponent<WayPoint>();
					playerState = PlayerState.right;
					StartCoroutine(MoveObject(2 * dis - 1, .45f));
					}
				 else{
				 	playerState = PlayerState.right;
					StartCoroutine(MoveObject(dis - .5f, .45f));
				}
			}
	    }
	 	
	 	/// <summary>
	 	/// Returns from a side lane by one waypoint. From left it needs a rightWayPoint, and from
	 	/// right a leftWayPoint; the 0.5 offset matches the single-step offset used by moveLeft and
	 	/// moveRight.
	 	/// </summary>
	 	public void moveCenter () {

	 		WayPoint waypoint_script = wayPoint.GetComponent<WayPoint>();
	 		
	 		if(playerState == PlayerState.left){
	 			float dis = Vector3.Distance(wayPoint.position, waypoint_script.rightWayPoint.position);
	 			wayPoint = waypoint_script.rightWayPoint;
	 			waypoint_script = wayPoint.GetComponent<WayPoint>();
	 			StartCoroutine(MoveObject(dis - .5f, .45f));
	 			playerState = PlayerState.center;
	 		}else if(playerState == PlayerState.right){
	 			float dis2 = Vector3.Distance(wayPoint.position, waypoint_script.leftWayPoint.position);
	 			wayPoint = waypoint_script.leftWayPoint;
	 			waypoint_script = wayPoint.GetComponent<WayPoint>();
	 			StartCoroutine(MoveObject(-dis2 + .5f, .45f));
	 			playerState = PlayerState.center;
	 		}
	    }
	    
	    /// <summary>
	    /// Mirror of moveRight toward leftWayPoint, with negative slide distances.
	    /// </summary>
	    public void moveLeft () {
	    
	    	WayPoint waypoint_script = wayPoint.GetComponent<WayPoint>();
		    if(waypoint_script.leftWayPoint){

		     	ActiveSense = false;
		     	
		     	float dis = Vector3.Distance(wayPoint.position, waypoint_script.leftWayPoint.position);
		     	wayPoint = waypoint_script.leftWayPoint;
		     	waypoint_script = wayPoint.GetComponent<WayPoint>();
				 if(waypoint_script.leftWayPoint)
				 {
				 	wayPoint = waypoint_script.leftWayPoint;
				 	waypoint_script = wayPoint.GetComponent<WayPoint>();
					playerState = PlayerState.left;
					StartCoroutine(MoveObject(2 * -dis + 1, .45f));
					}
				 else{
				 	 playerState = PlayerState.left;
					 StartCoroutine(MoveObject(-dis + .5f, .45f));
				 }
			}
	    }
	
	/// <summary>
	/// On the ground it takes the controller's velocity, then Up sets jump speed and Down starts a
	/// slide; in the air swipes are queued in nextAnim. The final step is (velocity.y + gravity +
	/// forward * moveSpeed) * deltaTime, so gravity is applied every frame on top of any jump
	/// velocity.
	/// </summary>
	public void CharacterControl (){

		Vector3 aimMoveDirection = Vector3.zero;

	 if(state == ControlState.MovingCharacter)
	 {
   		if(character.isGrounded){
   		
   		stateOfDead = StatOfDead.cliff;
   		
   		incGravity = tempGravity;

   		// Carries over the vertical speed of the last Move, so a jump starts from the controller's
   		// real state.
   		velocity = character.velocity;

		if(direct == Direct.Up){
			animationController.PlayJumpAudio();
			stateOfDead = StatOfDead.fall;
			velocity.y = jumpSpeed;
		 	direct = Direct.none;
		 	
		 }else if(direct == Direct.Down) {

			animationController.slide = true;
		 	direct = Direct.none;
		 }
		nextAnim = NextAnim.none;
		}else{
			
			 if(direct == Direct.Down) nextAnim = NextAnim.Slide;
			 if(direct == Direct.Up) nextAnim = NextAnim.Jump;
			 
		}
	 }
		
		if(animationController.currentAnimate == animationController.Jump){
		// Extra pull applies only while the Jump animation plays. Example: gravity -9.81,
		// incGravity 4 and makeDown 0 reduce velocity.y by 13.81 per second.
		velocity.y += (Physics.gravity.y - incGravity - makeDown) * Time.deltaTime;
		
		// Adds the height gained this frame, e.g. velocity.y 10 at dt 0.02 adds 0.2; falling makes
		// it shrink.
		incGravity +=  (velocity.y * Time.deltaTime);}
		
		moveDirection = thisTransform.TransformDirection(Vector3.forward);
		
		aimMoveDirection.y += velocity.y;
		
		currentY = (int)transform.position.y;
		
		aimMoveDirection += Physics.gravity;
		
		aimMoveDirection += moveDirection*moveSpeed;
		
		aimMoveDirection *= Time.deltaTime;
		
		character.Move(aimMoveDirection);
		

	}

		
	public void ResetControlState (){
		

		state = ControlState.WaitingForFirstTouch;
		fingerDown = -1;
	 }
	
	/// <summary>
	/// Only yaw is turned toward wayPoint, easing by deltaTime*10 of the remaining angle (20% at dt
	/// 0.02). Forward motion follows this facing, which is how the character follows the track.
	/// </summary>
	public void LookAt (){
		
		
		Vector3 v = wayPoint.position - transform.position;
			
		v.y = 0;
		Quaternion rotation = Quaternion.LookRotation(v, Vector3.up);
     	transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 10);

	 }

	public void Update () {

	 LookAt();
	

        int i;
        
        Touch t = new Touch();
        
        Touch[] touches = Input.touches;
       	
       	int touchCount = Input.touchCount;


	// Swipe mode: the first live touch is recorded, then the first Moved or Ended event from that
	// same finger is compared with it. A move over 10 pixels on its larger axis picks the command,
	// e.g. dx=40, dy=-15 gives Right.
	if(gameState == GameState.run3){

         // No fingers and nothing queued resets tracking, so a new gesture can start.
         if(touchCount == 0 && nextAnim == NextAnim.none){
         	state = ControlState.WaitingForFirstTouch;
			fingerDown = -1;
         }
		else{
		
		Touch touchMove = new Touch();
		bool preTouch = false;
		
		if(state == ControlState.WaitingForFirstTouch)
		{
			for(i = 0; i < touchCount;i++) {
				t = touches[i];
				//touches with a started or stationary phase are valid
				if(   t.phase != TouchPhase.Ended
				   && t.phase != TouchPhase.Canceled)
				  {
					//swith the current state to wait for movement
					state = ControlState.WaitingForMovement;
					//record the finger id to make sure we always track the same touch
					fingerDown = t.fingerId;
					//record the position where it happens
					fingerDownPosition = t.position;
					break;
				}	
			}
		}
		
		if(state == ControlState.WaitingForMovement)
		{
			
			for(i = 0; i < touchCount;i++) {
				t = touches[i];
				if(t.phase == TouchPhase.Moved || t.phase == TouchPhase.Ended){
					if(t.fingerId == fingerDown){
						touchMove = t;
						preTouch = true;
						break;
					}
				}
			}

			if(preTouch){
				Vector2 fp = fingerDownPosition;
				Vector2 cp = touchMove.position;
			
				float dy = cp.y - fp.y;
				float dx = cp.x - fp.x;
				
				uiScript.setdx(dx);
				uiScript.setdy(dy);
				
				
				 if(Mathf.Abs(dy) > 10 || Mathf.Abs(dx) > 10)
				 { 
						if (Mathf.Abs(dy) > Mathf.Abs(dx))
					   {
					   	
							if (cp.y > fp.y) 
									 direct = Direct.Up;
							else 
									 direct = Direct.Down;
							
						   }else{
						   
						   	if(dx > 0){
						   		 condControl = false;
								 direct = Direct.Right;
								 directTouch = DirectTouch.Right1;
								 Right_Left_Control2();
									}
							else if(dx < 0)
									{
										condControl = false;
										direct = Direct.Left;
										directTouch = DirectTouch.Left1;
										Right_Left_Control2();
									}
						   }

					// Set only for moves over 10 pixels, so short taps stay in WaitingForMovement
					// until the finger lifts.
					state = ControlState.MovingCharacter;
			}
			
			// A touch that ends within 10 pixels counts as a tap for the Duality power.
			if(Mathf.Abs(dy) < 10 && Mathf.Abs(dx) < 10 && t.phase == TouchPhase.Ended){
			
				DualityCount += 1;
				if(DualityCond && DualityCount == 2){
					DualityCount = 0;
					SendMessage("getElectronizer", 200);
					readFile.SendMessage("Duality", 0);
					DualityCond = false;
				}
			
			}
		}
		
		}
		}

		//----------------------------------------------------
		//	Test key
		//----------------------------------------------------

	 	if(Input.GetKeyDown(KeyCode.W))	 {
			
			// Keyboard keys mimic swipes, but only while in run3.
			direct = Direct.Up;
			 	state = ControlState.MovingCharacter;
 		}
	 	 	
	 	 	else if(Input.GetKeyDown(KeyCode.D))	 	 {
				
				
				condControl = false;
				 direct = Direct.Right;
				 directTouch = DirectTouch.Right1;
				 Right_Left_Control2();
				 state = ControlState.MovingCharacter;
	 	 	}
	 	 	        
	 	 	 	        else if(Input.GetKeyDown(KeyCode.A))
	 	 	 	{
				condControl = false;
				 direct = Direct.Left;
				 directTouch = DirectTouch.Left1;
				 Right_Left_Control2();
				 state = ControlState.MovingCharacter;
	 	 	 	        }
	 	 	 	        
	 	 	 	        if(Input.GetKeyDown(KeyCode.S))
	 	 	 	{
				
				direct = Direct.Down;
				 	state = ControlState.MovingCharacter;
 		}
 		//----------------------------------------------------
		//	End Test key
		//----------------------------------------------------
 		
 			CharacterControl();   
       
}

      	 // Tap-halves mode, reading only the first touch. A vertical move beyond deltaHeight jumps
      	 // or slides. Otherwise, on release or after delay frames, a near-level touch picks the
      	 // side by screen half, e.g. x=800 on a 1080-wide screen (half 540) gives Right.
      	 if(gameState == GameState.run2){
         if(touchCount == 0 && nextAnim == NextAnim.none) ResetControlState();
		else{


		if(state == ControlState.WaitingForFirstTouch){
				t = touches[0];
			
				
				//touches with a started or stationary phase are valid
				if(   t.phase != TouchPhase.Ended
				   && t.phase != TouchPhase.Canceled)
				  {
					//swith the current state to wait for movement
					state = ControlState.WaitingForMovement;
					//record the time when the real first touch occured
					firstTouchTime = Time.time;
					//record the finger id to make sure we always track the same touch
					fingerDown = t.fingerId;
					//record the position where it happens
					fingerDownPosition = t.position;
					fingerDownFrame = Time.frameCount;
				}	

}
		if(state == ControlState.WaitingForMovement)
		{

			 t = touches[0];
			if(t.phase != TouchPhase.Canceled){
			float dy = t.position.y - fingerDownPosition.y;
			// A different finger or a second touch resets the gesture instead.
			if(t.fingerId == fingerDown && touchCount == 1){

				float px = t.position.x;
				// Holding in the middle third waits 10 frames before counting as a tap, which
				// leaves time for a vertical swipe.
				if(px > leftScreen && px < rightScreen) delay = 10; 
				else {
					if(!isMoved) delay = 0;
				}
			
				if(t.phase == TouchPhase.Moved){
				
				x += 1;
				
				
				delay = 2;
				 isMoved = true;
				 if (dy > deltaHeight)
				   {
						 direct = Direct.Up;
						 state = ControlState.MovingCharacter;
							dy = errHeight;

					}else if(dy < -deltaHeight){
						 direct = Direct.Down;
						state = ControlState.MovingCharacter;
							dy = errHeight;
					}

				
					
				}else if(t.phase == TouchPhase.Ended || Time.frameCount > fingerDownFrame + delay){ 
				//================================================================================
				if(Mathf.Abs(dy) < errHeight){
				
				 if(condControl){
				 	isMoved = false;
				 	x+=1;
				if (t.position.x > halfWidth)
					{
						condControl = false;
						 direct = Direct.Right;
						 directTouch = DirectTouch.Right1;
						 Right_Left_Control2();
							}
				else if (t.position.x < halfWidth)
						{
							condControl = false;
							 direct = Direct.Left;
							 directTouch = DirectTouch.Left1;
							 Right_Left_Control2();
						}
				}
				}
				//================================================================================
				
				
				}
				
				}else ResetControlState();
		}//----------
		}
		}
		
		CharacterControl();
}

	else if(gameState == GameState.run)
	{
        // Swipe-plus-tilt mode. With no fingers down, tilt steers lanes through Sensor. Horizontal
        // swipes only record directTouch for the next fork, and upward swipes also record
        // jumpRight.
        if(touchCount == 0  && nextAnim == NextAnim.none){
		Sensor();
	 	ResetControlState();
		}
		else{
		

		Touch touchMove = new Touch();
		bool preTouch = false;
		
		if(state == ControlState.WaitingForFirstTouch)
		{
			for(i = 0; i < touchCount;i++) {
				t = touches[i];
				//touches with a started or stationary phase are valid
				if(   t.phase != TouchPhase.Ended
				   && t.phase != TouchPhase.Canceled)
				  {
					//swith the current state to wait for movement
					state = ControlState.WaitingForMovement;
					//record the time when the real first touch occured
					firstTouchTime = Time.time;
					//record the finger id to make sure we always track the same touch
					fingerDown = t.fingerId;
					//record the position where it happens
					fingerDownPosition = t.position;
					fingerDownFrame = Time.frameCount;
					break;
				}	
			}
		}
		
		if(state == ControlState.WaitingForMovement)
		{

			for(i = 0; i < touchCount;i++) {
				t = touches[i];

				// No break here, so if several matching events exist the last one is used.
				if(t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary || t.phase == TouchPhase.Ended)
					if(t.fingerId == fingerDown){
						touchMove = t;
						preTouch = true;
					}
			}
		if(preTouch)
		if(touchMove.phase == TouchPhase.Moved){
			Vector2 fp = fingerDownPosition;
			Vector2 cp = touchMove.position;
			
			float dy = cp.y - fp.y;
			float dx = cp.x - fp.x;
		
				
						if (Mathf.Abs(dy) > Mathf.Abs(dx))
					   {
					   	
							if (cp.y > fp.y) {
									 direct = Direct.Up;
							if(dx > 0)
									 jumpRight = true;
							else if(dx < 0)
									 jumpRight = false;
							}
							else 
									 direct = Direct.Down;
							
						   }else{
						   
						   	if(cp.x > fp.x){
						   		directTouch = DirectTouch.Right1;
						   		}
							else
									directTouch = DirectTouch.Left1;
						   }

					state = ControlState.MovingCharacter;
					}
		}

}

CharacterControl();
}


	else if(gameState == GameState.noControl)
	{
		
		 CharacterControl();

	}else if(gameState == GameState.start){
	
		SendMessage("AnimateIdle");
	}else if(gameState == GameState.gameOver && !deadCond){
		if(testPlay) StartCoroutine(resetPlayer());
		else if(NotDie) StartCoroutine(Dead(true));
		else StartCoroutine(Dead(false));
	}
		
	 }
	 
	/// <summary>
	/// Tuning hooks with no clamping: gravity and jump speed move in 0.1 steps, the interval in
	/// 1-second steps (used at the next refill), and speedRate in 0.01 steps.
	/// </summary>
	public void RightProf(){
	 
	 	tempGravity += 0.1f;
	 }
	public void LeftProf(){
	 	
	 	tempGravity -= 0.1f;
	 }
	public void UpProf(){
	 	
	 	jumpSpeed += 0.1f;
	 }
	public void DownProf(){
	 	
	 	jumpSpeed -= 0.1f;
	 }
	 
	public void UpSecond(){
		 	
	initialIntervalSpeed += 1;
		 }
	public void DownSecond(){
		 
	initialIntervalSpeed -= 1;
		 }
		 
	public void UpSpeed(){
		 	
		 	speedRate += 0.01f;
		 }
	public void DownSpeed(){
		 
		 	speedRate -= 0.01f;
		 }
		 
	public void callReAtomizer(){
	
	}
	
	/// <summary>
	/// Leaves the idle start and enables swipe control.
	/// </summary>
	public void ChangeState_Idle_Run () {
		
		SendMessage("AnimateRun");
		gameState = GameState.run3;
		uiScript.finishStart = true;
	}
	
	public void Convert(){
	
		testPlay = !testPlay; 
	}
	
	/// <summary>
	/// Consumes the one-time revive so a later death calls Dead(false).
	/// </summary>
	public void ReAtomize(){
		NotDie = false;
		
		StartCoroutine(resetPlayer());
		
	}
	
	/// <summary>
	/// Puts the character on the previous block's target waypoint and aims at its first successor.
	/// gameOverCond stays true for 0.2 s, so LateUpdate cannot trigger game over again while
	/// repositioning; after that, protection is granted and the monster is removed.
	/// </summary>
	public IEnumerator resetPlayer(){
	
		print("rest");
		resetCond = true;
		directTouch = DirectTouch.none1;
		
	
		gameState = GameState.run3;
		
		Animation skeletonAnimation = transform.FindChild("Professor1_Skeleton").GetComponent<Animation>();
		
		// A cliff cause becomes fall before the reset.
		if(stateOfDead == StatOfDead.cliff) stateOfDead = StatOfDead.fall;
	
		BlockScript = Environment.PreviousBlock.GetComponent<Block>();
		skeletonAnimation.Play("Jump1");
		
		transform.position = BlockScript.TargetWayPoint.position;
		
		WayPoint point = BlockScript.TargetWayPoint.GetComponent<WayPoint>();
	 	wayPoint = point.nextWayPoint[0];
	 	
	 		
	 	transform.FindChild("QEnemy").SendMessage("SetEnemyPos", "pos1");//Init
		
		yield return new WaitForSeconds(0.2f);
		gameOverCond = false;
		SendMessage("getProtection");
		environment.RemoveMonster();
		
	}
	
	/// <summary>
	/// Slides endPos units along the local right over time seconds by moving the change in a Lerp
	/// each frame; Lerp clamps at 1, so the total equals endPos. Example: endPos -3, time 0.3 at dt
	/// 0.02 takes about 15 frames of -0.2. Overlapping slides add their steps.
	/// </summary>
	public IEnumerator MoveObject (float endPos, float time)  {

		float i = 0.0f;
		float rate = 1.0f / time; 
		
		float offset = 0;
		
		float lastOffset = 0;
		
		Vector3 side = Vector3.zero;
		while (i < 1.0f)
		{
		    i += Time.deltaTime * rate;
		   
		    offset = Mathf.Lerp(0, endPos, i);
		    side = thisTransform.TransformDirection(Vector3.right);
		    side *= (offset - lastOffset);
		    
		    // The whole gravity vector, not scaled by deltaTime, keeps the controller pressed down
		    // while grounded.
		    if(character.isGrounded) side += Physics.gravity;
		    
		    character.Move(side);
		    lastOffset = offset;
		    if(i > 0.8f) condControl = true;
		    yield return null;
		}
		if(i >= 1.0f)
			ActiveSense = true;
		
		// Any direction set while the slide ran is discarded here.
		direct = Direct.none;
	 }
	
	public void Continue () {
		gameState = GameState.start;
	 }
	 
	public void Retry () {
		// Reloads the first scene in the build.
		Application.LoadLevel(0);
	 }
	
	public void updateParticles()  {
		
		
		
		// Fog and snow just step the counter, e.g. with world3_time2 3 it goes 0, 1, 2, 0.
		if(Environment.world == 0 ||  Environment.world == 2){

				world3_incr++;
				
				if(world3_incr == world3_time2)	
						world3_incr = 0;
			}else if(Environment.world == 1){
				
				// blockNum is reset to 1 in generateParticles, so sand stays hidden until blockNum
				// becomes even.
				if(blockNum % 2 == 0){
					
					// Places the sand 120 units ahead of the player before showing it.
					Vector3 pos = current_particle1.position;
					pos.z = transform.position.z + 120;
					current_particle1.position = pos;
					
					current_particle1.gameObject.SetActiveRecursively(true);
					
				}else{
				
					if(world3_incr == world3_time2)
						current_particle1.gameObject.SetActiveRecursively(false);
				}
			}
	
	 }
	
	public void resetTurnDirect () {
		
		
		directTouch = DirectTouch.none1;
	 }
	
	public void setTrainDistance () {
		TrainDistance = 580;
		
	 }
	//===========================
	//		Camera set
	//===========================
	public void LateUpdate () {
		Vector3 pos = cameraTarget.position;
		pos.y = 5;
		cameraTarget.position = pos;
		
		uiScript.Meter = (int)thisTransform.position.z;
		
		// Falling below -2 ends the run once; gameOverCond blocks repeats until resetPlayer.
		if(thisTransform.position.y < -2 && !gameOverCond){
			SendMessage("playFallSound");
			gameState = GameState.gameOver;
			transform.FindChild("QEnemy").SendMessage("SetEnemyPos", "pos1");//Init
			environment.stopMonster();
			animationController.removeRing();
			
			gameOverCond = true;
		}
		
		//	===========================
		//		check wayPoint
		//	===========================

			checkWayPoint();

		
		// Leapfrogs the two effects: on alternating frames, whichever lies more than 120 behind
		// the player is moved 120 ahead of the other. Example: p1 at z 0, p2 at 120, player at 121
		// moves p1 to 240.
		if(current_particle1 && current_particle2){
			
			if(object.Equals(seq_particle, 0)){
			 		if(transform.position.z > current_particle1.position.z + 120){
						current_particle1.position = current_particle2.position + new Vector3(0,0,120);
						
						
						updateParticles();
			 		}
				seq_particle = 1;
			}else{
				if(transform.position.z > current_particle2.position.z + 120){
						current_particle2.position = current_particle1.position + new Vector3(0,0,120);
						
						
						updateParticles();
					}
					seq_particle = 0;
			}
		}else if(current_particle1){
			
			
			// Single-effect case (sand) is checked every frame.
			updateParticles();
			
			}
		
	 }
	 //==========================================
	//		INCREASE SPEED
	//==========================================
	public void FixedUpdate () {
	 
	 
	 // fixedDeltaTime is in scaled time, so the interval shortens in real seconds as the game
	 // speeds up.
	 intervalSpeed -= Time.fixedDeltaTime;
	 
	 current = (int)Mathf.Floor(thisTransform.position.z);
		
		// Called on every fixed step while the meter sits on a multiple of 250, e.g. 250 or 500.
		if(uiScript.Meter > 0)
			if(uiScript.Meter % 250 == 0)
				uiScript.showMeters(uiScript.Meter);
		
		// The timer is only refilled when the new speed stays at or under 3. Once the scale is
		// clamped to 3, the "< 3" guard stops any further increases. During a 0.4 slow-down the
		// speed-up waits, so it is not added to the slow speed.
		if (intervalSpeed <= 0 && Time.timeScale < 3 && Time.timeScale != 0.4f)
 		{
 		
		 		
		 		// Step size grows exponentially: 2^0/100 = 0.01 first, then 2^0.05/100 ≈ 0.01035,
		 		// so 1.4 becomes 1.41, then about 1.42.
		 		ExpY = Mathf.Pow(2, ExpX);
		 		ExpY /= 100;
		 		ExpX += 0.05f;
		 		
		 		TempSpeed = Time.timeScale;	
		 		TempSpeed += ExpY;
		
			 	if(TempSpeed <= 3.0f) 
			 	{
			 			Time.timeScale = TempSpeed;
	 			
		 				SendMessage("SlowRun");
		 				SendMessage("IncSteps");
		 				intervalSpeed = initialIntervalSpeed;
		 			}
			 	else Time.timeScale = 3.0f;
			
			uiScript.setSpeed(Time.timeScale);
			
		}	
			
	 
	 }
	 //==========================================
	//		Check Way Point
	//==========================================
	public void checkWayPoint(){
	 
	 
	 
	 
			float dis = thisTransform.position.z - wayPoint.position.z;
			
			WayPoint waypoint_script = wayPoint.GetComponent<WayPoint>();
			

			
			// && binds tighter than ||: extra pull applies within 3 units of an absorbing
			// waypoint, or whenever profWayPoint is the target. It grows by 18 per frame, plus 50
			// for moreAbsorb.
			if( Mathf.Abs(dis) < 3  && waypoint_script.absorb || wayPoint == profWayPoint){
				makeDown += 18;
				
				if(waypoint_script.moreAbsorb) makeDown += 50;
			}else{
				makeDown = 0;
			}
			
			if( Mathf.Abs(dis) < 2 || waypoint_script.twoWay){

			waypoint_script = wayPoint.GetComponent<WayPoint>();
			
			if(waypoint_script.nextWayPoint.Length == 1)
				wayPoint = waypoint_script.nextWayPoint[0];
			else if(waypoint_script.nextWayPoint.Length == 2){
			
						// Right picks branch 0 and Left picks branch 1.
						if(directTouch == DirectTouch.Right1){	
							wayPoint = waypoint_script.nextWayPoint[0];
							}
						else if(directTouch == DirectTouch.Left1){	
							wayPoint = waypoint_script.nextWayPoint[1];
							}
						else
						{ 
							//random way point
			
							if(!checkTurn){
								makeDown += 50;
								BlockScript = Environment.PreviousBlock.GetComponent<Block>();
								wayPoint = BlockScript.MainWayPoint;
								
								if(!wayPoint) wayPoint = profWayPoint;
								
							}else{
								// Random.Range with ints excludes the maximum, so this yields 0 or
								// 1.
								int rand = Random.Range(0, 2);
								wayPoint = waypoint_script.nextWayPoint[rand];
								}
						}
		
				stopDirect = false;
				directTouch = DirectTouch.none1;
			
			}else {
			 		GetBlockPoint();
			    
				}
			
			
			}
			
			// A waypoint with neither neighbour is always treated as the center lane.
			WayPoint ways = wayPoint.GetComponent<WayPoint>();
			
			if(!ways.leftWayPoint && !ways.rightWayPoint) playerState = PlayerState.center;
			
}
	
	public void avoidTurn (bool cond) {

		checkTurn = cond;
	 }
	
	public void hasPowerUp (bool cond) {
					takePowerUp = cond;
	 }
	
	/// <summary>
	/// Re-targets the same lane's waypoint in the Environment's current block.
	/// </summary>
	public void GetBlockPoint () {
		
		
		BlockScript = Environment.TargetBlock.GetComponent<Block>();
		if(playerState == PlayerState.center)
			wayPoint = BlockScript.TargetWayPoint;
		else if(playerState == PlayerState.left)
			wayPoint = BlockScript.LeftWayPoint;
		else if(playerState == PlayerState.right)
			wayPoint = BlockScript.RightWayPoint;
		
		
	 }
	 
	public void increaseMolecules () {
			uiScript.increaseAtomicMolecules();
			
	 }
	 
	 
	/// <summary>
	/// Applies one gravity step, waits 1 s of scaled time, then reports the cause to the UI.
	/// deadCond is set first so Update starts no second copy.
	/// </summary>
	public IEnumerator Dead(bool reAtomize){

			deadCond = true;
			Vector3 movement = Vector3.zero;
			movement += Physics.gravity;
			movement *= Time.deltaTime;
			character.Move(movement);
			
			yield return new WaitForSeconds(1);
			
			uiScript.mission(stateOfDead, reAtomize);
			deadCond = false;
	}
	
	
	/// <summary>
	/// Tilt steering with a 0.2 dead zone and no center return. Acceleration y is negated, so gy
	/// 0.3 gives Right.
	/// </summary>
	public void Sensor2 () {

		float gy = -Input.acceleration.y;
			
	 		if(Mathf.Abs(gy) > 0.2f && ActiveSense){
	 			if(gy > 0)
		 				direct = Direct.Right;
		 			else
		 				direct = Direct.Left;
	 				
	 			Right_Left_Control();
	 			
	 		}
	 }
	 
	/// <summary>
	/// Like Sensor2, but a level device inside the dead zone sends the player back to center. Tilt
	/// is ignored while a slide is in progress.
	/// </summary>
	public void Sensor () {

		float gy = -Input.acceleration.y;
		
			if(ActiveSense){
				if(Mathf.Abs(gy) > 0.2f){
		 			if(gy > 0)
		 				direct = Direct.Right;
		 			else
		 				direct = Direct.Left;
	 				
		 		}else
		 			direct = Direct.Center;
		 		Right_Left_Center();
		 	}
	 }
	 
	public void Right_Left_Center () {
		
		
		if(direct == Direct.Right)
			moveRight();
		
		if(direct == Direct.Left)
			moveLeft();
		
		if(direct == Direct.Center)
			moveCenter();
			
	 }
}
