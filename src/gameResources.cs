/*
 * Holds game-wide state in static fields: scene and object names, power-up timers, item flags,
 * mission thresholds, language and login state. The instance methods set that state. Awake keeps
 * this object alive across scene loads and registers it for login notifications. The mission
 * setters move in order: distance first, then atoms once every distance stage is passed, then
 * points once both lists are passed.
 */
using UnityEngine;

public class gameResources : MonoBehaviour 
{
	public static string Blocks = "Blocks";
	public static string Air_Blocks = "AirBlocks";
	public static string Coins = "Coins";
	public static string MovedWall = "MovedWall";
	
	public static int CoinCount = 70;
		
	public static float Sound = 1.0f;
	public static float Music = 0.8f;
	
	public static string UserInterface = "UserInterface";
	public static string Start = "Start";
	public static string GameMenu = "Menu";
	public static string GamePlay = "GamePlayLowPolygons";
	
	public static int NotFall_Time = 200;
	public static int NotObstacle_Time = 10;
	public static int Coin_Time = 10;
	public static int AppearPowerUp = 7;
	/// <summary>
	/// This is an instance field, unlike AppearPowerUp, so each instance keeps its own starting
	/// value of 7.
	/// </summary>
	private int PowerUpStart = 7;
	
	public static bool reAtomizer;
	public static bool Electronizer;
	public static bool Photonizer;
	public static bool Duality;
	
	public static int StartDistance;
	
	public static int currentLanguage;
	
	/// <summary>
	/// The index fields below point into these ascending lists; an index equal to the list length
	/// means every stage of that list is passed.
	/// </summary>
	public static UnityScript.Lang.Array meterArray = new UnityScript.Lang.Array(new object[]{500,1000,2500,5000,10000});
	public static UnityScript.Lang.Array atomArray = new UnityScript.Lang.Array(new object[]{50,100,250,500,1000,2000,5000,10000});
	public static UnityScript.Lang.Array pointArray = new UnityScript.Lang.Array(new object[]{20000,50000,100000,500000,1000000});
	
	public static int meterIndex;
	public static int atomIndex;
	public static int pointIndex;
	
	public static string currentMission = string.Empty;
	public static string currentMissionValue = string.Empty;
	
	public static bool isLogin;
	
	public virtual void Awake()
	{
		// Keeps this object across scene loads, so it stays registered as an observer.
		DontDestroyOnLoad(transform.gameObject);
		NotificationCenter.DefaultCenter().AddObserver(this,"SetLoginState");
	}


	
	public virtual void SetLoginState(Notification notification)
	{
		// This is an unboxing cast, so data must be a boxed bool; any other value throws.
		isLogin = (bool) notification.data;
		Debug.Log("curreent state is :" + isLogin);
	}
	
	
	public virtual void setMeterIndex( int index)
	{
		meterIndex = index;
		currentMission = "Run";
		
		currentMissionValue = meterArray[index] + string.Empty; 
	}
	
	public virtual void setAtomIndex(int index)
	{
		atomIndex = index;
		
		// Example: with meterIndex 5 (past all five distance stages), index 3 gives "Pick up" with
		// the value 500.
		if(meterIndex >= meterArray.length)
		{
			currentMission = "Pick up";
			currentMissionValue = atomArray[index] + string.Empty;
		}
		
	}
	
	public virtual void setPointIndex(int index)
	{
		pointIndex = index;
		
		// Points become the mission only when meterIndex is at least 5 and atomIndex is at least
		// 8.
		if(meterIndex >= meterArray.length && atomIndex >= atomArray.length)
		{	
			currentMission = "Earn";
			currentMissionValue = pointArray[index] + string.Empty;
		}
				
	}
	
	public virtual void set_NotFallTime( int time )
	{
		
		// Adds to the current value rather than replacing it; only resetData restores the default.
		NotFall_Time += time;
		
	}
	
	
	public virtual void set_NotObstacleTime( int time )
	{
		
		NotObstacle_Time += time;
		
	}
	
	public virtual void set_CoinTime( int time )
	{
		
		Coin_Time += time;
		
	}
	
	public virtual void set_PowerUpTime( int time )
	{
		
		// Counts down from PowerUpStart rather than accumulating: time 2 gives 5.
		AppearPowerUp = PowerUpStart - time;
		
	}
	
	public virtual void setAtomizer( bool value )
	{
		reAtomizer = value;
	}
	
	
	public virtual void setElectronizer( bool value )
	{
		Electronizer = value;	
	}
	
	
	public virtual void setStartDistance( int distance )
	{
		StartDistance = distance;	
	}
	
	/// <summary>
	/// Restores the timers and clears the four item flags. Mission indexes, StartDistance, language
	/// and login state are left unchanged.
	/// </summary>
	public virtual void resetData()
	{
		
		NotFall_Time = 200;
		NotObstacle_Time = 10;
		Coin_Time = 10;
		AppearPowerUp = PowerUpStart;
		reAtomizer = false;
		Electronizer= false;
		Photonizer = false;
		Duality = false;

	}
	
	public virtual void setPhotonizer( bool value )
	{
		Photonizer = value;	
	}


	public virtual void setDuality( bool value )
	{
		Duality = value;	
	}
}
