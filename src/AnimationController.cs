/*
 * Drives the professor's animation clips and matching sound effects from the CharacterController's
 * grounded state and a slide flag. Awake picks the active skeleton from ChangeTexture.character
 * and takes its Animation; Start then sets clip speeds and the particle tint. Each Update chooses
 * among slide, jump or land, and run, and records the chosen clip name in currentAnimate. Sounds
 * go through SendMessage to the AudioController object, with currentAnimAudio naming the sound to
 * stop before the next one starts. Other scripts call the public methods to change speed, ground
 * type, jump clip, death and pausing.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {
	public Animation animationTarget;
	private CharacterController character;
	private Transform thisTransform;
	/// <summary>
	/// Set whenever the character is airborne outside the wake-up clip; the first grounded frame
	/// clears it and runs the landing branch once.
	/// </summary>
	private bool jumping = false;
	
	
	public bool slide=false;
	public string Jump;
	private string Jump1 = "Jump1";
	private string Jump2 = "Jump2";
	
	private string Land = "Land";
	
	private string Slide = "Slide";
	
	private string Idle = "wakeup";
	
	public	string	Run;
	private string Run1 = "Run1";
	private string Run2 = "Run2";
	
	private string Dead = "dead";
	
	/// <summary>
	/// resumeSteps and setRunSFX compare this with Run to decide whether the run sound should play.
	/// </summary>
	public string currentAnimate="Run1";
	
	private bool jumpSound = true;
	private bool slideSound = true;
	private bool runSound = false;
	private bool fallSound = true;
    private bool Once;
	
	//Style effect on gear
	private Color[] modifiedColors;
	private Color[] modifiedColors2;
	
	private Color[] modifiedColors3;
	//to change material of the speed effect on gear;
	
	public GameObject Smoke1;
	public GameObject slideEffect;
	public ParticleEmitter explosion;
	
	public GameObject ring;
	
	
	//Audio
	private GameObject Audio;
	private string currentAnimAudio;
	
	private string slideSFX = "SlideSFX";
	private string runSFX;
	private string mainRunSFX = "runSFX";
	private string runRockSFX = "runRockSFX";
	private string jumpSFX = "jumpSFX";
	private string hitProfSFX = "hitProfSFX";

	private Color ColorGreen;
	private Color ColorBrown;
	private Color ColorWhite;
	
	private bool isRock;
	
	private bool Steps = false;
	
	/// <summary>
	/// Counts landings so the land sound plays only on every third one.
	/// </summary>
	private int landCount = 0;
	
	public virtual void Start (){
		character = (CharacterController)GetComponent(typeof(CharacterController));
		thisTransform = transform;
		animationTarget.wrapMode = WrapMode.Loop;
		animationTarget[Idle].wrapMode = WrapMode.Loop;
		
		animationTarget[Run1].speed=0.65f;
		animationTarget[Run2].speed=0.65f;
		animationTarget[Slide].speed=0.9f;
		animationTarget[Idle].speed=0.52f;
		animationTarget[Jump1].speed=1.2f;
		animationTarget[Jump2].speed=0.6f;
		animationTarget[Dead].speed=0.5f;
		
		landCount=0;
		
		// Stops every clip so nothing plays until Update, AnimateIdle or AnimateRun picks one.
		animationTarget.Stop();
		
		Audio = GameObject.Find("AudioController");
		runSFX = mainRunSFX;
		// Both run sounds start at reset pitch; SpeedAnimation and IncSteps shift it later.
		Audio.SendMessage("resetPitchShifts",mainRunSFX);
		Audio.SendMessage("resetPitchShifts",runRockSFX);
		
		ColorWhite = new Color(0.4941177f,0.4941177f,0.4941177f,0.3529412f);
		
		ColorBrown = new Color(0.3372549f,0.2196078f,0.1372549f,0.3529412f);
		
		ColorGreen = new Color(0.5215687f,0.5215687f,0.5215687f,0.5215687f);
		
		setColor(ColorGreen);
	}
        
	/// <summary>
	/// Lowers each run clip's speed by 0.001 per call while it is above 0.2; starting from 0.65,
	/// that takes about 450 calls.
	/// </summary>
	public virtual void SlowRun (){
		if (animationTarget[Run1].speed > 0.2f)
			animationTarget[Run1].speed-=0.001f;
		if (animationTarget[Run2].speed > 0.2f)
			animationTarget[Run2].speed-=0.001f;
	}
	
	public virtual void setColor (Color c){
		explosion.renderer.material.SetColor("_TintColor",c);
	}
	
	
	
	public virtual void pauseAll (){
		Audio.SendMessage("pauseAll");
	}
	
	public virtual void resumeAll (){
		Audio.SendMessage("resumeAll");
	}
	
	public virtual void pauseSteps (){
		Audio.SendMessage("StopNow",runSFX);
		Audio.SendMessage("Stop","atomicSFX");
	}
	
	public virtual void resumeSteps (){
        if (currentAnimate == Run)
            Audio.SendMessage("Play",runSFX);
	}
	
	/// <summary>
	/// 0 selects the normal run sound and 1 the rock one, also setting isRock, which swaps the
	/// landing and slide effects. Any other value leaves both unchanged. The new sound starts in
	/// the next Update only if the run clip is current.
	/// </summary>
	public virtual void setRunSFX (int ground)
	{
        if (ground == 0)
        {
            runSFX = mainRunSFX;
            isRock = false;
        }
        else if (ground == 1)
        {
            runSFX = runRockSFX;
            isRock = true;
        }
        if (currentAnimate == Run)
            runSound = true;
	}
	
	public virtual void Awake (){
		// Run and Jump start on the first variants; IncSteps and setJump switch them later.
		Run=Run1;		
		Jump=Jump1;
        // Characters 1 and 2 find their skeleton by name, while 3 uses child index 2; in each case
        // one child inside it is deactivated.
        Transform prof = null;
        if (ChangeTexture.character == 1)
        {
            prof = transform.FindChild("Professor1_Skeleton");
            prof.gameObject.SetActiveRecursively(true);
            prof.FindChild("profesor_rig_ok:global_anim").gameObject.SetActiveRecursively(false);
        }
        else if (ChangeTexture.character == 2)
        {
            prof = transform.FindChild("Professor2_Skeleton");
            prof.gameObject.SetActiveRecursively(true);
            prof.FindChild("ProfesorBone_01").gameObject.SetActiveRecursively(false);
        }
        else if (ChangeTexture.character == 3)
        {
            prof = transform.GetChild(2);
            prof.gameObject.SetActiveRecursively(true);
            prof.FindChild("ProfesorBone_01").gameObject.SetActiveRecursively(false);
        }
        animationTarget = prof.animation;
	}
	
	public virtual void OnEndGame (){
		enabled=false;
	}
	
	public virtual void playFallSound (){
		pauseSteps();
		if (fallSound) {
			Audio.SendMessage("Play","fallSFX");
			fallSound = false;
		}
	}
	
	/// <summary>
	/// Marks the slide as current for 1.25 seconds, then clears currentAnimate so it matches
	/// neither slide nor run until something sets it again.
	/// </summary>
	public virtual System.Collections.IEnumerator slideTime (){
		currentAnimate = Slide;
		yield return new WaitForSeconds(1.25f);
		currentAnimate = string.Empty;
	}
	public virtual void removeRing (){
		ring.active = false;
	}
	
	public virtual void Update (){
		
		//Play Animation Slide
		if (slide)
		{
			// A requested slide starts the clip only when it is not already playing. If it is
			// playing, the request stays set and is handled at the 80% mark below. Once lets that
			// later branch restart the run sound a single time.
			Once = true;
			if (!animationTarget.IsPlaying(Slide))
			{
				slide = false;
				slideSound=true;
				if(!isRock)
					slideEffect.particleEmitter.Emit();
				StartCoroutine(slideTime());
			}
			if (slideSound)
			{
				// Appending string.Empty turns a null currentAnimAudio into an empty string before
				// it is sent.
				Audio.SendMessage("Stop",currentAnimAudio + string.Empty);
				currentAnimAudio=slideSFX;
				Audio.SendMessage("Play",currentAnimAudio);
				slideSound=false;
			}
			animationTarget.Play(Slide);
		}
		// Being airborne outside the wake-up clip counts as jumping, so falls are handled the same
		// way as jumps.
		if ( ( !character.isGrounded && !animationTarget.IsPlaying(Idle) ))
			jumping = true;
		
		if (jumping && !animationTarget.IsPlaying(Dead) )
		{
			if ( character.isGrounded )
			{
				// Landing: every third landing plays the land sound. Rock ground bursts debris and
				// hides the ring; other ground puffs smoke and shows the ring. The run clip and
				// run sound then resume.
				landCount++;
				if (landCount==3)
				{
					Audio.SendMessage("Play","LandSFX");
					landCount=0;
				}
				if (isRock)
				{
					explosion.particleEmitter.Emit();
					ring.active=false;
				}
				else
				{
					Smoke1.particleEmitter.Emit();
					ring.active=true;
				}
				jumping = false;
				animationTarget.CrossFade(Run);
				if (animationTarget.IsPlaying(Run))
					ring.transform.position=transform.position;
				currentAnimate = Run;
				jumpSound=true;
				runSound = true;
			}
			else
			{
				// While airborne, the current sound is stopped every frame and the jump clip keeps
				// playing; the jump sound itself comes from PlayJumpAudio.
				Audio.SendMessage("Stop",currentAnimAudio + string.Empty);
				if (jumpSound)
				{
					jumpSound=false;
				}
				animationTarget.Play(Jump);
				currentAnimate= Jump;
			}
		}
		else if (animationTarget.IsPlaying(Slide))
		{
			// Past 80% of the slide's normalized time, the character either returns to running or,
			// if another slide was requested meanwhile, restarts the slide from the beginning.
			if (animationTarget[Slide].normalizedTime >= 0.8f)
			{
				if (!slide && !animationTarget.IsPlaying(Dead))
				{
					animationTarget.CrossFade(Run);
					currentAnimate = Run;
					if (Once){
						runSound=true;
						Once=false;
					}
				}
				else 
				{
					animationTarget.Stop();
					animationTarget.Play(Slide);
					currentAnimate = Slide;
					slide = false;
					if(!isRock)
						slideEffect.particleEmitter.Emit();
					slideSound=true;
				}
				if (slideSound)
				{
					Audio.SendMessage("Stop",currentAnimAudio + string.Empty);
					currentAnimAudio=slideSFX;
					Audio.SendMessage("Play",currentAnimAudio);
					slideSound=false;
				}
			}
		}
		else
		{
			// Otherwise the character falls back to running, unless the wake-up or death clip is
			// in progress.
			if (!animationTarget.IsPlaying(Idle) && !animationTarget.IsPlaying(Dead)) {
				animationTarget.CrossFade(Run);
				currentAnimate = Run;
			}
		}
		
		// This is the one place in Update that swaps to the run sound; landing, the end of a slide
		// or setRunSFX can request it.
		if (runSound)
		{
			Audio.SendMessage("Stop",currentAnimAudio + string.Empty);
			currentAnimAudio=runSFX;
			Audio.SendMessage("Play",currentAnimAudio);
			runSound=false;
		}
	}
	
	public virtual void PlayJumpAudio (){
		Audio.SendMessage("Stop",currentAnimAudio + string.Empty);
		currentAnimAudio=jumpSFX;
		Audio.SendMessage("Play","JumpProfSFX");
	}
	
	/// <summary>
	/// Switches to the second run clip for three seconds; the pitch shift on both run sounds is
	/// left in place afterwards.
	/// </summary>
	public virtual System.Collections.IEnumerator IncSteps (){
		Audio.SendMessage("PitchShifts",mainRunSFX);
		Audio.SendMessage("PitchShifts",runRockSFX);
		Run = Run2;
		yield return new WaitForSeconds(3.0f);
		Run = Run1;
	}
	
	/// <summary>
	/// Raises the slide and current run clip speeds by delta while each is below 1.0, so a speed
	/// can end slightly above 1: for example, 0.98 plus 0.05 gives 1.03.
	/// </summary>
	public virtual void SpeedAnimation (float delta){
		Audio.SendMessage("PitchShifts",mainRunSFX);
		Audio.SendMessage("PitchShifts",runRockSFX);
			if (animationTarget[Slide].speed < 1.0f)
				animationTarget[Slide].speed+=delta;
			if (animationTarget[Run].speed<1.0f)
				animationTarget[Run].speed+=delta;
	}
	
	/// <summary>
	/// Subtracts delta with no lower bound and resets the pitch of both run sounds.
	/// </summary>
	public virtual void resetSpeedAnimation (float delta){
		Audio.SendMessage("resetPitchShifts",mainRunSFX);
		Audio.SendMessage("resetPitchShifts",runRockSFX);
		animationTarget[Slide].speed-= delta;
		animationTarget[Run].speed-= delta;
	}

    public virtual void setJump(string j)
    {
        Jump = j;
    }

    public virtual void AnimateIdle()
    {
        animationTarget.Play(Idle);
    }

    public virtual void AnimateDead()
    {
        Audio.SendMessage("Stop", currentAnimAudio + string.Empty);
        currentAnimAudio = hitProfSFX;
        Audio.SendMessage("Play", currentAnimAudio);
        animationTarget.Play(Dead);
        currentAnimate = Dead;
    }

    /// <summary>
    /// Restores the model's scale to one and starts the run clip with its sound, outside the state
    /// flow in Update.
    /// </summary>
    public virtual void AnimateRun()
    {
        animationTarget.gameObject.transform.localScale = new Vector3(1, 1, 1);
        currentAnimAudio = runSFX;
        Audio.SendMessage("Play", currentAnimAudio);
        animationTarget.CrossFade(Run);
        currentAnimate = Run;
    }
}
