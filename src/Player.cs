/*
 * Reacts to what the player runs into and runs two timed power-up states, no-fall and no-collide,
 * that shield the player from hazards. OnTriggerEnter sorts each trigger by tag into coins,
 * power-ups, block turns, gates, hazards and sound cues. Update keeps restarting the countdown
 * coroutines while a state is active. avoidObstacleFunc and notFallFunction share the once flag,
 * so only one ending sequence runs at a time: it blinks the cloth, waits five seconds, then clears
 * the state. Obstacles and traps take effect only when neither state is set.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class Player : MonoBehaviour
{
	private Transform wall;
	private Environment Environment_Script;
	private Transform player;
	private TapControl characterControl;
	public ParticleEmitter bulkParticle;
	public ParticleEmitter coinParticle;
	/// <summary>
	/// While true the player cannot fall; it also suppresses the coin particle and keeps the
	/// power-up generators running in Update.
	/// </summary>
	private bool NotFallCond;
	/// <summary>
	/// While true, obstacle, trap and camera-slide triggers are ignored.
	/// </summary>
	private bool NotCollideCond;
	public float NotFallTime;
	public float NotObstacleTime;
	public Material[] materials;
	public GameObject ballEffect;
	private SmoothFollow cameraFollow;
	private Transform smallRock;
	public SkinnedMeshRenderer profCloth1;
	public SkinnedMeshRenderer profCloth2;
	public ParticleEmitter spark;
	/// <summary>
	/// Index into materials for the active power-up: 0 is normal, 1 is no-collide, 2 is no-fall and
	/// 3 is the coin power-up, so materials needs at least four entries.
	/// </summary>
	private int currentCloth;
	private GameObject Audio;
	private FadeOutBlock fade_OutBlock;
	public ParticleSystem blood;
	public ParticleSystem CoinSystem;
	public bool coinSound;
	/// <summary>
	/// Shared by both ending coroutines so an ending that is already in its five-second wait is not
	/// started a second time.
	/// </summary>
	private bool once;
	/// <summary>
	/// Full length of the no-collide countdown; the ending sequences restore NotObstacleTime to
	/// this value.
	/// </summary>
	private float resetTime;
	public Transform collideCoin;
	/// <summary>
	/// World z at which the no-fall state ends; it is set from the pickup position and grows by 50
	/// at each gate.
	/// </summary>
	public int TargetPos;
	public Transform QEnemy;
	
	public Player()
	{
		NotFallTime = gameResources.NotFall_Time;
		NotObstacleTime = gameResources.NotObstacle_Time;
		once = true;
		resetTime = gameResources.NotObstacle_Time;
	}
	
	public virtual void Awake()
	{
		Audio = GameObject.Find("AudioController");
		if (!Environment_Script)
		{
			Environment_Script = (Environment)FindObjectOfType(typeof(Environment));
		}
		player = transform;
		characterControl = (TapControl)player.GetComponent("TapControl");
		profCloth1.material = materials[0];
		profCloth2.material = materials[0];
		cameraFollow = (SmoothFollow)Camera.mainCamera.GetComponent("SmoothFollow");
	}
	
	public virtual void setProfCloth(int m)
	{
		profCloth1.material = materials[m];
		profCloth2.material = materials[m];
	}
	
	/// <summary>
	/// Each avoidObstacleFunc call takes one frame's deltaTime off NotObstacleTime, so the
	/// countdown only moves while Update keeps starting it. Once a pickup has dropped it below
	/// resetTime, for example from 10 to 9.98, it is restarted every frame until it reaches zero.
	/// </summary>
	public virtual void Update()
	{
		if (NotFallCond)
		{
			Environment_Script.generatePowerUpNotLand();
			Environment_Script.generatePowerUpAvoidObstacle();
			if (transform.position.z > TargetPos)
			{
				StartCoroutine(notFallFunction());
				StartCoroutine(avoidObstacleFunc());
			}
		}
		else
		{
			if (NotCollideCond)
			{
				Environment_Script.generatePowerUpAvoidObstacle();
				if (NotObstacleTime < resetTime)
				{
					StartCoroutine(avoidObstacleFunc());
				}
			}
		}
	}
	
	public virtual void stopCoinAudio()
	{
		Audio.SendMessage("Stop", "atomicSFX");
	}
	
	public virtual void stopRecuperationAudio()
	{
		Audio.SendMessage("Stop", "recuperationSFX");
	}
	
	/// <summary>
	/// Runs as a coroutine, so each yield delays the rest of this handler. The three tag chains are
	/// independent, and one collider is checked against every chain.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Coin"))
		{
			Audio.SendMessage("playCoin");
			CoinSystem.Play();
			if (!NotFallCond)
			{
				coinParticle.Emit();
			}
			// A coin whose renderer is off still plays its sound and effects but gives no molecule
			// and stays active.
			if (other.renderer.enabled)
			{
				SendMessage("increaseMolecules");
				other.gameObject.active = false;
			}
			yield return new WaitForSeconds(0.4f);
			Audio.SendMessage("Stop", "atomicSFX");
		}
		else
		{
			if (other.gameObject.CompareTag("PowerUpCoin"))
			{
				Audio.SendMessage("Play", "powerupSFX");
				collideCoin.active = true;
				currentCloth = 3;
				setProfCloth(currentCloth);
				StartCoroutine(Environment_Script.setPower_Up(false));
				other.active = false;
				spark.Emit();
			}
			else
			{
				if (other.gameObject.CompareTag("PowerUpNotFall"))
				{
					other.active = false;
					getElectronizer(gameResources.NotFall_Time);
				}
				else
				{
					if (other.gameObject.CompareTag("PowerUpObstacle"))
					{
						Audio.SendMessage("Play", "powerupSFX");
						NotCollideCond = true;
						NotObstacleTime = gameResources.NotObstacle_Time;
						StartCoroutine(avoidObstacleFunc());
						currentCloth = 1;
						setProfCloth(currentCloth);
						StartCoroutine(Environment_Script.setPower_Up(false));
						SendMessage("hasPowerUp", true);
						transform.FindChild("QEnemy").SendMessage("SetEnemyPos", "pos1");
						other.active = false;
						spark.Emit();
					}
				}
			}
		}
		if (other.gameObject.CompareTag("Turn"))
		{
			Environment_Script.generateNextBlock();
			TapControl.blockNum++;
			other.active = false;
		}
		else
		{
			if (other.gameObject.CompareTag("takeDirect"))
			{
				SendMessage("resetTurnDirect");
			}
		}
		// The camera drops and control is taken away for four seconds, then CheckElectronPower
		// extends an active no-fall state before running resumes.
		if (other.gameObject.CompareTag("GateStart"))
		{
			cameraFollow.height = -3;
			cameraFollow.switchTarget();
			characterControl.gameState = GameState.noControl;
			transform.FindChild("QEnemy").SendMessage("SetEnemyPos", "pos1");
			yield return new WaitForSeconds(4);
			cameraFollow.height = 6;
			CheckElectronPower();
			characterControl.gameState = GameState.run3;
			cameraFollow.switchTarget();
			Environment_Script.newScenario();
		}
		if (other.gameObject.CompareTag("Obstacle") || other.gameObject.CompareTag("ObstacleRock") || other.gameObject.CompareTag("BLACKMATTER"))
		{
			if (!NotFallCond && !NotCollideCond)
			{
				cameraFollow.Shake();
				transform.SendMessage("AnimateDead");
				SendMessage("pauseSteps");
				Handheld.Vibrate();
				if (other.gameObject.CompareTag("Obstacle"))
				{
					Audio.SendMessage("Play", "hitWoodSFX");
					characterControl.stateOfDead = StatOfDead.obstacle;
					transform.FindChild("QEnemy").SendMessage("SetEnemyPos", "pos1");
				}
				else
				{
					if (other.gameObject.CompareTag("ObstacleRock"))
					{
						Audio.SendMessage("Play", "hitRockSFX");
						characterControl.stateOfDead = StatOfDead.obstacle;
						transform.FindChild("QEnemy").SendMessage("SetEnemyPos", "pos1");
					}
					else
					{
						if (other.gameObject.CompareTag("BLACKMATTER"))
						{
							Audio.SendMessage("Play", "BlackMatterSFX");
							// Black matter records a different death state and leaves QEnemy where
							// it is.
							characterControl.stateOfDead = StatOfDead.nothing;
						}
					}
				}
				bulkParticle.Emit();
				characterControl.gameState = GameState.gameOver;
			}
		}
		else
		{
			if (other.gameObject.CompareTag("Trap"))
			{
				if (!NotFallCond && !NotCollideCond)
				{
					Audio.SendMessage("Play", "hitProfSFX");
					Audio.SendMessage("Play", "recuperationSFX");
					blood.Play();
					transform.FindChild("QEnemy").SendMessage("SetEnemyPos", "pos2");
				}
			}
			else
			{
				if (other.gameObject.CompareTag("Camera_Slide"))
				{
					if (!NotFallCond && !NotCollideCond)
					{
						cameraFollow.height = -2;
						yield return new WaitForSeconds(0.5f);
						cameraFollow.height = 6;
					}
				}
				else
				{
					if (other.gameObject.CompareTag("Jump2"))
					{
						transform.SendMessage("setJump", "Jump2");
						yield return new WaitForSeconds(2f);
						transform.SendMessage("setJump", "Jump1");
					}
					else
					{
						if (other.gameObject.CompareTag("StartRock"))
						{
							SendMessage("setRunSFX", 1);
						}
						else
						{
							if (other.gameObject.CompareTag("EndRock"))
							{
								SendMessage("setRunSFX", 0);
							}
						}
					}
				}
			}
		}
		if (other.gameObject.CompareTag("BladesSFX"))
		{
			Audio.SendMessage("Play", "bladesSFX");
		}
		else
		{
			if (other.gameObject.CompareTag("StoneSFX"))
			{
				Audio.SendMessage("Play", "stoneSFX");
			}
		}
	}
	
	/// <summary>
	/// A single decrement per call. When time has run out, it blinks the cloth, waits five seconds
	/// while further calls only keep decrementing, then clears protection and restores the timer.
	/// </summary>
	public virtual IEnumerator avoidObstacleFunc()
	{
		NotObstacleTime = NotObstacleTime - Time.deltaTime;
		if (NotObstacleTime <= 0 && once)
		{
			once = false;
			StartCoroutine(fadeOutCloth());
			yield return new WaitForSeconds(5);
			SendMessage("hasPowerUp", false);
			NotCollideCond = false;
			Environment_Script.disablePowerUpAvoidObstacle();
			setProfCloth(0);
			NotObstacleTime = resetTime;
			once = true;
		}
	}
	
	public virtual IEnumerator fadeOutCloth()
	{
		// Adds 0.1 up to 2, giving about 20 cycles of 0.2 s each, so roughly four seconds of
		// blinking inside the caller's five-second wait. It ends on material 0.
		for (float i = 0; i < 2; i += 0.1f)
		{
			yield return new WaitForSeconds(0.1f);
			setProfCloth(currentCloth);
			yield return new WaitForSeconds(0.1f);
			setProfCloth(0);
		}
	}
	
	public virtual void CheckElectronPower()
	{
		if (NotFallCond)
		{
			TargetPos += 50;
		}
	}
	
	public virtual IEnumerator notFallFunction()
	{
		// Passes once z has reached TargetPos. Until then Update keeps restarting this coroutine
		// and it returns at once.
		if (!(TargetPos > transform.position.z) && once)
		{
			once = false;
			SendMessage("ResetSpeed");
			ballEffect.active = false;
			cameraFollow.BlueFunction();
			StartCoroutine(fadeOutCloth());
			FadeOutBlock.fadeOutCond = true;
			yield return new WaitForSeconds(5);
			collideCoin.SendMessage("setCondNotFall", false);
			FadeOutBlock.fadeOutCond = false;
			NotFallCond = false;
			NotCollideCond = false;
			SendMessage("hasPowerUp", false);
			Environment_Script.disablePowerUpNotLand();
			setProfCloth(0);
			SendMessage("avoidTurn", false);
			NotFallTime = resetTime;
			once = true;
		}
	}
	
	public virtual void notCoinFunction()
	{
		setProfCloth(0);
		StartCoroutine(Environment_Script.setPower_Up(true));
	}
	
	public virtual void getProtection()
	{
		NotCollideCond = true;
		NotObstacleTime = 4;
		StartCoroutine(avoidObstacleFunc());
		currentCloth = 1;
		setProfCloth(currentCloth);
		StartCoroutine(Environment_Script.setPower_Up(false));
		SendMessage("hasPowerUp", true);
		transform.FindChild("QEnemy").SendMessage("SetEnemyPos", "pos1");
	}
	
	public virtual void getElectronizer(int distance)
	{
		Audio.SendMessage("Play", "powerupSFX");
		NotFallCond = true;
		NotCollideCond = true;
		// The sum is truncated to int. For example, z 120.7 with distance 500 gives a TargetPos of
		// 620.
		TargetPos = (int)(transform.position.z + distance);
		StartCoroutine(notFallFunction());
		currentCloth = 2;
		setProfCloth(currentCloth);
		ballEffect.active = true;
		collideCoin.active = true;
		collideCoin.SendMessage("setCondNotFall", true);
		spark.Emit();
		SendMessage("IncSpeed");
		SendMessage("avoidTurn", true);
		SendMessage("hasPowerUp", true);
		cameraFollow.BlueFunction();
		transform.FindChild("QEnemy").SendMessage("SetEnemyPos", "pos1");
	}
	
	/// <summary>
	/// The two entry points differ only in distance: 500 here, 1500 for setPhotonizer.
	/// </summary>
	public virtual void setElectronizer()
	{
		getElectronizer(500);
	}
	
	public virtual void setPhotonizer()
	{
		getElectronizer(1500);
	}
}
