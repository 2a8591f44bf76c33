/*
 * Builds the track of blocks ahead of the player, recycles it, and switches the themed world
 * (ambient sound, skybox, block textures). Awake places a start block and four side air blocks.
 * Each generateNextBlock call destroys the previous block and spawns the next one where the
 * current one ends, then adds coins, an occasional power-up and a monster path. After
 * switchWorldLimit calls it places the slot-0 block instead, and a Change2 child on that block
 * shows the dimension particle. newScenario then picks the next world, and changeDimension leaves
 * the retexturing to Update. TargetBlock and PreviousBlock are static and are read by the
 * power-up, obstacle and monster methods.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Difficulty tier. Start sets easy and nothing shown here changes it.
/// </summary>
public enum State{
	easy,
	medium,
	hard
}

[System.Serializable]
public class Environment: MonoBehaviour{
 
   //Time mode :
   [System.NonSerialized]
   public static bool Training = true;
 
   //Define world 
   private Transform particle;
   /// <summary>
   /// Slot layout of each set: index 0 is placed after switchWorldLimit blocks, the second-to-last
   /// index is the next regular block, and the last index is the training start block.
   /// </summary>
   public Transform[]easyBlocks,mediumBlocks,hardBlocks;
   private Transform[] currentBlocks;
   private Transform refBlocks,refBlocksWood ;
   private bool woodWorld = false;
   /// <summary>
   /// World index in which the cycle's last regular block switches currentBlocks to hardBlocks. It
   /// is rerolled to 0–2 each time it fires.
   /// </summary>
   public int specialWorld = 2;
   /// <summary>
   /// Cleared while a hard cycle runs, so the next cycle always falls back to easyBlocks.
   /// </summary>
   private bool condWorld = true;
   /// <summary>
   /// While false, generateNextBlock stops moving air blocks forward. newScenario sets it again
   /// outside the wood world.
   /// </summary>
   private bool  setAirWorld = true;
   /// <summary>
   /// World index 0–2 advanced by newScenario or RandomScenario. Update passes it to UpdateWorld.
   /// </summary>
   [System.NonSerialized]
   public static int world;
   
   public GameObject ring;
   public bool Danger;
 

   //Target block and previous block
   [System.NonSerialized]	
   public static Transform TargetBlock,PreviousBlock;
   private Transform startBlock;
   private Vector3 TargetVector = Vector3.zero;
   private int BlockIndex;

   //coin
   public Transform coin;
   public float HeightCurve;

   //parent
   private Transform blocks,airBlocks,coins;
   
   //AirBlocks properities
   private Transform[] AirBlocks;
   /// <summary>
   /// Four air-block slots: two high at x ±22, y 5 and two low at x ±20, y -12, all on one z.
   /// </summary>
   private Vector3[]	 AirPosBlocks;
   /// <summary>
   /// Prefab templates. InitAirBlocks finds their live copies by name plus "(Clone)".
   /// </summary>
   public Transform[] currentAirBlocks;
   private string[] AnimationName;
   private Transform player;
   //enemy Block
   public Transform Monster;
   
   
   
   public int currentWorld;
   //SkyBox
   public Skybox skyBox ;
   public Material[] skyBox_Material ;
   
   //Dimension
   private bool alterDimension = false,alterExecute = false;
   /// <summary>
   /// Never set above zero in this class, so the deferred switch in Update fires on the next frame.
   /// </summary>
   private float lifeTime;

   //powerup 
   private Transform powerUp_Element;
   private bool setPowerUp = true;
   public Transform powerUp_Element_1,powerUp_Element_2,powerUp_Element_3;
   public bool StartRandom;
   public Transform powerUp_Effect;
   /// <summary>
   /// Regular blocks spawned since the last power-up. It is compared against BlockCountLimit from
   /// gameResources.AppearPowerUp.
   /// </summary>
   public int BlockCount = 0;
   public int BlockCountLimit = 3;

   //audio
   private string currentEnvAudio;
   string airSFX = "airSFX",fireSFX = "fireSFX",iceSFX = "iceSFX";
   GameObject Audio;
   
   //dimension
   public int switchWorldCount = 0,switchWorldLimit = 4;
   /// <summary>
   /// Marker for a gate on the upcoming block. SetNextBlockAway shows it and newScenario hides it.
   /// </summary>
   public Transform DimensionParticle;

   public State state;


   /// <summary>
   /// Runs after Awake, so the AudioController lookup and UpdateWorld(0) happen only once the start
   /// block exists. Coins for that block are placed one frame later.
   /// </summary>
   public IEnumerator Start(){
	   
	   state = State.easy;
	  
       TargetVector = Vector3.zero ;
	   BlockCount = 0;
	   Audio = GameObject.Find("AudioController");
	   Audio.SendMessage("PlayMusic","gameMusic");
	   Audio.SendMessage("Play","LevelArrivalSFX");
	   UpdateWorld(0);
	   currentEnvAudio = airSFX;
	     
	   yield return null;
	   generateCoins();
	   
   }

   /// <summary>
   /// Same as PosAirBlocks but at an explicit z, and it also places the blocks.
   /// </summary>
   public void PosAirTrain(float pos) {
	  
	   AirPosBlocks[0] = new Vector3 (22,5,pos);
	   AirPosBlocks[1] = new Vector3 (-22,5,pos);
	   AirPosBlocks[2] = new Vector3 (20,-12,pos);
	   AirPosBlocks[3] = new Vector3 (-20,-12,pos);
	   InitAirBlocks();
   }


   //func of environment//
   public void UpdateWorld(int world){
	   
	   // The parameter hides the static field, so world here is only the value passed in.
	   Debug.Log("world : " + world);
	   currentWorld = world;
	   if(currentWorld ==0){
		 // On the Start call currentEnvAudio is still null; adding string.Empty makes it "", so
		 // Stop receives an empty string.
		 Audio.SendMessage("Stop",currentEnvAudio + string.Empty);
		 currentEnvAudio = airSFX;
		 Audio.SendMessage("Play",currentEnvAudio);
		}else if(currentWorld == 1){
		 Audio.SendMessage("Stop",currentEnvAudio);
		 currentEnvAudio = fireSFX;
		 Audio.SendMessage("Play",currentEnvAudio);
		}else if (currentWorld == 2){
		 Audio.SendMessage("Stop",currentEnvAudio);
		 currentEnvAudio = iceSFX;
		 Audio.SendMessage("Play",currentEnvAudio);
	    }
	    
	   // Needs at least four materials: 0–2 per world and 3 for the wood world, which overrides
	   // this one below.
	   skyBox.material = skyBox_Material[currentWorld];
	   
	   
		if(!woodWorld){
		   foreach (Transform block  in  blocks.transform){
				// Only blocks with a ChangeTexture component are retextured. A block without a
				// "Block" child would fail here.
				if (block.FindChild("Block").GetComponent("ChangeTexture")){
				
			 
					block.FindChild("Block").SendMessage("exchangeTexture",currentWorld);
					
					// These prefabs have extra textured parts under Block that need their own
					// message.
					if(block.name ==  "E_Block_07(Clone)"){
						block.FindChild("Block").FindChild("JumpArea").SendMessage("exchangeTexture",currentWorld);
						block.FindChild("Block").FindChild("Block2").SendMessage("exchangeTexture",currentWorld);
					}else if(block.name == "E_Block_15(Clone)" ||block.name == "E_Block_16(Clone)"  ||block.name == "E_Block_17(Clone)" ){
						block.FindChild("Block").FindChild("Block2").SendMessage("exchangeTexture",currentWorld);
					
					}
			  }
		   }
			
		   foreach (Transform block  in  airBlocks.transform){
				if (block.FindChild("Block").GetComponent("ChangeTexture")){
					block.FindChild("Block").SendMessage("exchangeTexture",currentWorld);
		       }
		   }
		
	   }else{
	     skyBox.material = skyBox_Material[3];
	   }
   }

   
  
   /// <summary>
   /// Finds the player by the name "professor". Any purchased power-up or a start distance above
   /// 500 turns off Training and the TrainPlayer script.
   /// </summary>
   public void Awake(){
		player = GameObject.Find("professor").transform;
		world = 0 ;
		AnimationName =new string[2];
		AnimationName[0] = "Animation2";
		AnimationName[1] = "Animation3";
	
        if(gameResources.Electronizer || gameResources.Photonizer || gameResources.Duality || gameResources.StartDistance > 500){
			
			Training = false;  
			
			TrainPlayer script = (TrainPlayer)player.GetComponent(typeof(TrainPlayer));
			script.enabled = false;
			
		}
		
		BlockCountLimit = gameResources.AppearPowerUp;
		currentBlocks = easyBlocks;
		blocks = transform.FindChild(gameResources.Blocks);
		airBlocks = transform.FindChild(gameResources.Air_Blocks);
		coins = transform.FindChild(gameResources.Coins);
		
		if(Training){
		
		        // Training starts on the last slot, otherwise on the second-to-last. Both are
		        // placed at the origin, since TargetVector is still zero.
		        TargetBlock = (Transform)Instantiate(currentBlocks[currentBlocks.Length - 1],TargetVector,Quaternion.identity);
				player.SendMessage("setTrainDistance"); 
		
		}else{
		 
		       TargetBlock = (Transform)Instantiate(currentBlocks[currentBlocks.Length - 2],TargetVector,Quaternion.identity);
		}	
		
		// The start block begins with its safety net and traps off and its Turn trigger on.
		TargetBlock.FindChild("SaveCollider").gameObject.SetActiveRecursively(false);
		Transform traps =  TargetBlock.FindChild("Traps");
		if (traps)
			traps.gameObject.SetActiveRecursively(false);
		TargetBlock.FindChild("Turn").gameObject.SetActiveRecursively(true);
       	TargetBlock.parent = blocks;
		
		
		
		startBlock = TargetBlock;
		AirBlocks = new Transform[4];
		AirPosBlocks =  new Vector3[4];
	   
	    // Awake calls this after allocating both four-slot arrays; InitAirBlocks indexes them by
	    // AirBlocks.Length.
	    SetAirBlocks();
   }
   
   public void stopMonster(){
       
	    if(Monster.gameObject.active)
     	  Monster.SendMessage("stopAnim");
        
   }
   public void RemoveMonster(){

		if(Monster.gameObject.active)
        	Monster.SendMessage("RemoveMonster");
		
   }

  
  
   //new scenario
   public void RandomScenario(){
 	
	    // Random.Range with ints excludes the max, so this is 0 or 1. It always picks one of the
	    // other two worlds. A world outside 0–2 is left unchanged, though currentWorld is still
	    // overwritten.
	    int Random_Value = Random.Range(0,2);
	     if(world == 0)
	       if(Random_Value == 0)
	           world = 1;
	       else
	           world = 2 ;
	           
	     else if(world == 1)
	          if(Random_Value == 0)
	             world = 0;
	          else
	             world = 2;
	        
	        else if(world == 2)
	            if(Random_Value == 0)
	              world = 0;
	            else
	              world = 1;
	    
	    currentWorld = world;
    }
   
    /// <summary>
    /// Called at a gate. It first walks 0→1→2 in order; the step that would reach 3 stays on 2 and
    /// switches to random picks with Danger on from then on.
    /// </summary>
    public void newScenario(){
       if(!StartRandom){
           
           world++ ;
		   currentWorld = world;
		   if(world == 3){
		   
			    world = 2;
				StartRandom = true;
				Danger = true;
				RandomScenario();
				
		   }
       }else{
            Danger = true;
            RandomScenario();
       }
       changeDimension();
       if(!woodWorld)
       setAirWorld = true;
       // Moves the player onto the gate block's Change2 marker and shows the Block renderer that
       // SetNextBlockAway hid.
       player.position = TargetBlock.FindChild("Change2").position;
       TargetBlock.FindChild("Block").renderer.active = true;
       DimensionParticle.gameObject.SetActiveRecursively(false);
       if(!woodWorld)
       player.SendMessage("generateParticles",world);
       else 
       player.SendMessage("generateParticles",3); 
   }
   
   /// <summary>
   /// Pauses the player's steps and shows the ring. The flags make Update apply UpdateWorld.
   /// </summary>
   public void changeDimension(){
      player.SendMessage("pauseSteps");
      ring.SetActiveRecursively(true);
      Audio.SendMessage("Play","gateSFX");
      alterDimension = true;
   	  alterExecute  = true;  
   }

   public void Update(){
   
      // Deferring to Update means the world index set by newScenario is read one frame later.
      if(alterDimension){
         lifeTime -= Time.deltaTime;
		 if(lifeTime<= 0){
		 //set world and Block
			UpdateWorld(world);
			lifeTime = 0;
			alterDimension = false;
		 }
      }
   }
   
   
   //AirBlock functions
   public void PosAirBlocks(){
 
	   // Repositions the four slots at the z where the next block starts.
	   AirPosBlocks[0] = new Vector3 (22,5,TargetVector.z);
	   AirPosBlocks[1] = new Vector3 (-22,5,TargetVector.z);
	   AirPosBlocks[2] = new Vector3 (20,-12,TargetVector.z);
	   AirPosBlocks[3] = new Vector3 (-20,-12,TargetVector.z);
   }
   
   public void Convert() { 
        
   	   
   	   Danger = !Danger;
   	   
   }
   
   
   
   /// <summary>
   /// Fills each slot j with the first template i that either has no live copy (a new one is
   /// instantiated) or has a copy whose EndPoint is behind the player (that copy is moved). If
   /// neither holds for any template, the slot keeps its previous reference.
   /// </summary>
   public void InitAirBlocks(){
	   Transform airBlock;
	   int i   =  0;
	   int j   =  0;
	   bool check = false;
	   for(j = 0; j < AirBlocks.Length; j++){
		 check = true;
		 for(i  = 0; i < currentAirBlocks.Length && check != false; i++){
		 
				// Unity names instances "<prefab>(Clone)", and Find returns the first child with
				// that name.
				airBlock  = airBlocks.Find(currentAirBlocks[i].name + "(Clone)");
			  
				 if(!airBlock){
						
				 
					 AirBlocks[j] = (Transform)Instantiate(currentAirBlocks[i],AirPosBlocks[j],Quaternion.identity); 	 
				     AirBlocks[j].parent = airBlocks;
				     check = false;								
					                       
				 }else{
				     if(airBlock.transform.Find("EndPoint").position.z < player.position.z){
					 
					           AirBlocks[j] =  airBlock.transform ;
					           AirBlocks[j].transform.position = AirPosBlocks[j];
					           check = false;
					 }
				 
                 }
		} 
	  }
   }
   
   public void SetAirBlocks() {
   
	   PosAirBlocks();
	   InitAirBlocks();
	
   }
   
   
   //generate next Level
   public void generateNextBlock(){
      
      // Only the block two steps behind is destroyed; the one just passed stays as PreviousBlock.
      if(PreviousBlock)
         resetBlock(PreviousBlock);
		 
      PreviousBlock = TargetBlock;
      
      
	  Transform endPoint = TargetBlock.transform.Find("EndPoint");
		
	  // Puts the next block on the x = 0, y = 0 axis, 5.5 units past the current block's EndPoint
	  // z. For example, EndPoint z 40 gives z 45.5.
	  TargetVector =  new Vector3 (0, 0, endPoint.position.z) +  Vector3.forward * 5.5f;
      
      if(particle ){
	      
	      particle.position = TargetVector;
	      particle.particleSystem.startDelay = 10;
      }

	  switchWorldCount++;
	  
	  // With switchWorldLimit 4, calls 1–3 place regular blocks and call 4 places the gate block.
	  if(switchWorldCount < switchWorldLimit){
      //get Random Block  
      getRandomBlock(); 
	
	  // getRandomBlock has just swapped a random pick into this slot.
	  TargetBlock = (Transform)Instantiate(currentBlocks[currentBlocks.Length - 2],TargetVector,Quaternion.identity);
	  TargetBlock.parent = blocks;
	  
	  
	  Transform traps =  TargetBlock.FindChild("Traps");
      if (traps)
	     traps.gameObject.SetActiveRecursively(false);
      
      // Traps are switched off first and then the block's own setTraps is called.
      TargetBlock.SendMessage("setTraps");
      
	  //next power_up
	  BlockCount++;
	  // With a limit of 3 the power-up appears on the fourth block after a reset. BlockCount only
	  // resets when one is placed, so while setPowerUp is false it keeps growing.
	  if(BlockCount > BlockCountLimit && setPowerUp){
	  generatePowerUp();
	  BlockCount = 0;
	  	
	  }
     //generate Coins
     generateCoins();
     
     // Decides the set for the next cycle on its last regular block. Hard blocks only appear when
     // the current world equals specialWorld and the previous cycle was not hard.
     if(switchWorldCount == (switchWorldLimit - 1) && world == specialWorld && condWorld){
        currentBlocks = hardBlocks;
     	woodWorld = true;
     	
	    specialWorld = Random.Range(0,3);
        condWorld = false;
	    setAirWorld = false;

     }else if(switchWorldCount == (switchWorldLimit - 1)){
     	currentBlocks = easyBlocks;
     	woodWorld = false;
     	condWorld = true;
     }
    }else{
    
        // The gate block sits 50 units past TargetVector instead of directly after.
        setRefBlock(TargetVector + Vector3.forward *50);
  
        SetNextBlockAway(endPoint.position);
    
    }

      // Applies to both branches. Each new block starts with its safety net off and its Turn
      // trigger on, and with no rotation.
      TargetBlock.FindChild("SaveCollider").gameObject.SetActiveRecursively(false);
      TargetBlock.FindChild("Turn").gameObject.SetActiveRecursively(true);
      checkMonsterBlocks();
   	
      TargetBlock.transform.rotation = Quaternion.identity;
      if(setAirWorld)
      SetAirBlocks();

     
  }
  
  
  public void checkMonsterBlocks(){
  
       // Activates the monster for these prefabs using the start and end markers on the
       // just-passed block's Block script.
       if(PreviousBlock.name ==  "E_Block_15(Clone)" || PreviousBlock.name ==  "E_Block_16(Clone)" ||PreviousBlock.name ==  "E_Block_17(Clone)" || PreviousBlock.name ==  "H_Block_07(Clone)"){
		   
		   Block script = (Block)PreviousBlock.GetComponent("Block");
		    Vector3 start = script.startMonster.position;
	        Vector3 end = script.endMonster.position;
           
			Monster.gameObject.active  = true;
		    Monster.SendMessage("setStart",start);
		    Monster.SendMessage("setEnd",end);
        } 
  }
  
  
  /// <summary>
  /// The parameter hides the TargetVector field. Wood cycles use hardBlocks[0]; otherwise
  /// currentBlocks[0].
  /// </summary>
  public void setRefBlock(Vector3 TargetVector) {
	  
	  if(woodWorld){
	       refBlocksWood = (Transform)Instantiate(hardBlocks[0],TargetVector,Quaternion.identity);
	       refBlocksWood.parent = blocks;
         TargetBlock = refBlocksWood;
	  }else{
	   
	    refBlocks = (Transform)Instantiate(currentBlocks[0],TargetVector,Quaternion.identity);
	    refBlocks.parent = blocks;
        TargetBlock = refBlocks;
      }
   }
   
   
   
   
   public void resetBlock(Transform previousBlock){
   
     Debug.Log ("reset Block" + previousBlock.name);
     Destroy(previousBlock.gameObject);
   
   }
   
   //  rotate Block
   public void MakeTurnForBlocks(float prevAngle){
        // Random.Range(0,3) gives 0, 1 or 2: turn +90°, turn -90°, or keep prevAngle.
        int turn;
		turn = Random.Range(0,3);
		if(turn == 0){
			Vector3 vector0 = TargetBlock.eulerAngles;
			vector0.y = prevAngle + 90 ;
			TargetBlock.eulerAngles = vector0;
		}else if(turn == 1){
			Vector3 vector1 = TargetBlock.eulerAngles;
			vector1.y = prevAngle - 90 ;
			TargetBlock.eulerAngles = vector1;
		}else if(turn == 2){
			Vector3 vector2 = TargetBlock.eulerAngles;
			vector2.y = prevAngle ;
			TargetBlock.eulerAngles = vector2;
		
		}
	}
	
  
    public void SetNextBlockAway(Vector3 pos){
       // Only a block with a Change2 child counts as a gate. This removes traps from the previous
       // block, restarts the cycle count and swaps the block's visible mesh for the particle,
       // placed at y = 2, 10 units before pos.z.
       if(TargetBlock.transform.FindChild("Change2") ){
	       PreviousBlock.SendMessage("removeTraps");
	       switchWorldCount = 0;
	       TargetBlock.FindChild("Block").renderer.active = false;
	       DimensionParticle.gameObject.SetActiveRecursively(true);
	       DimensionParticle.transform.position = new Vector3(pos.x,2,pos.z - 10);
	       
       
       }
    }
  

   /// <summary>
   /// The safety net on both blocks is switched on only if the current block's net is off. Regular
   /// power-up spawns stop until disablePowerUpAvoidObstacle runs.
   /// </summary>
   public void generatePowerUpNotLand(){
  
     if(!TargetBlock.transform.FindChild("SaveCollider").gameObject.active){
  		 TargetBlock.transform.FindChild("SaveCollider").gameObject.SetActiveRecursively(true);
 		 PreviousBlock.transform.FindChild("SaveCollider").gameObject.SetActiveRecursively(true);
  	}
    setPowerUp = false;
  } 
  
    
   /// <summary>
   /// Started as a coroutine. It sets the spawn flag at once and hides the pickup effect one second
   /// later.
   /// </summary>
   public  IEnumerator setPower_Up(bool cond){
   
       setPowerUp = cond;
   	   yield return new WaitForSeconds(1);
   	   powerUp_Effect.gameObject.SetActiveRecursively(false);
   }
   
   /// <summary>
   /// Turns off both safety nets and also restores obstacles and power-up spawning.
   /// </summary>
   public  void disablePowerUpNotLand (){
      TargetBlock.transform.FindChild("SaveCollider").gameObject.SetActiveRecursively(false);
      PreviousBlock.transform.FindChild("SaveCollider").gameObject.SetActiveRecursively(false);
      disablePowerUpAvoidObstacle();
   }
   
   /// <summary>
   /// Hides obstacles on the current and previous blocks and blocks new power-ups while active.
   /// </summary>
   public void generatePowerUpAvoidObstacle(){
     setPowerUp = false;
 	 if(TargetBlock.transform.FindChild("Obstacle") && TargetBlock.transform.FindChild("Obstacle").gameObject.active )
  	      TargetBlock.transform.FindChild("Obstacle").gameObject.SetActiveRecursively(false);
  	   
  	   if(PreviousBlock.transform.FindChild("Obstacle") && PreviousBlock.transform.FindChild("Obstacle").gameObject.active)
  	       PreviousBlock.transform.FindChild("Obstacle").gameObject.SetActiveRecursively(false);
  	
   }  
   
   public    void disablePowerUpAvoidObstacle(){
    setPowerUp = true;
    if(TargetBlock.transform.FindChild("Obstacle") )
  	      TargetBlock.transform.FindChild("Obstacle").gameObject.SetActiveRecursively(true);
  	   
  	  if(PreviousBlock.transform.FindChild("Obstacle") )
  	       PreviousBlock.transform.FindChild("Obstacle").gameObject.SetActiveRecursively(true);
   }
   
   
   //==========PowerUp===========
    public void generatePowerUp(){
     
	   int pick;
	   // Chooses one of the three scene power-ups, each with equal odds, and reuses the object
	   // rather than instantiating it.
	   pick = Random.Range(0,3); 
	   if(pick == 0) 
	      powerUp_Element = powerUp_Element_1;
	   else if (pick == 1) 
	        powerUp_Element = powerUp_Element_2;
	      
	   else if(pick == 2)
	        powerUp_Element = powerUp_Element_3;
	   
	      
	   Transform powerPos = TargetBlock.transform.FindChild("PowerUp");
	   powerUp_Element.gameObject.SetActiveRecursively(true);
	   // Sits 1 unit above and 0.5 forward of the block's PowerUp marker. The effect goes on the
	   // marker itself.
	   powerUp_Element.position = powerPos.position + new Vector3(0,1,0.5f);
	   powerUp_Effect.gameObject.SetActiveRecursively(true);
	   powerUp_Effect.position = powerPos.position;
  	}
   
  
   //==========Coins===========
   public void generateCoins(){
   
	  
	   foreach (Transform child in TargetBlock.transform) {
		 
				if(child.name == "Coins"){
			    // The upper bound is count + 1, so one extra outcome means no coins. With 3
			    // patterns there is a 1 in 4 chance of none.
			    int index = Random.Range(0,child.GetChildCount() + 1);
			    if(index < child.GetChildCount()){
						Transform list =  child.GetChild(index);
						Transform start = list.FindChild("start");
						Transform end = list.FindChild("end");
						
						// The pattern's tag picks the layout; any other tag places nothing.
						if(list.tag == "Line_Coins")
					      generateLineCoins(start,end);
					   else if(list.tag == "Curve_Coins")
					        generateCurveCoins(start,end);	
	
				    }
				}

	   }		
   }
   
  public void generateLineCoins(Transform start, Transform end){
      
      Vector3 posStart = start.position;
	  Vector3 posEnd = end.position;
	  
	   // One pooled coin every 2 units of z at start's x and y, with the end excluded. Start z 0
	   // and end z 7 give coins at 0, 2, 4 and 6.
	   while(posStart.z < posEnd.z) {
	   		  
	   
	       Transform pooledObject = ObjectPooler.current.GetPooledObject().transform;
	 
		   pooledObject.transform.position = posStart;
		   if(!(pooledObject.active)){
		    pooledObject.active = true;
	        pooledObject.renderer.enabled = true;
	       }
		  
		   posStart.z = posStart.z + 2;
	   
	   }
  }
  
  
  public void generateCurveCoins(Transform start, Transform end){

	  // Both ends are raised 2 units. The apex height is HeightCurve; only mid.z is used.
	  Vector3 posStart = start.position + new Vector3(0,2,0) ;
	  Vector3 posEnd = end.position +  new Vector3(0,2,0) ;
	  
      Vector3 mid = (posStart + new Vector3(posStart.x,posStart.y,(posEnd.z - posStart.z)/2));
	  
      // A quarter of the z span. A span of 8 gives 2, so heightStep is half of the rise from start
      // to HeightCurve.
      int numCoins = (int)((mid.z - posStart.z)/2);
	  float heightStep = (HeightCurve - (posStart.y))/numCoins;
	  
      // The first coin goes at the apex; the two cursors then move outward from there.
      Vector3 pos_Down = new Vector3(posStart.x,HeightCurve,mid.z);
	  Vector3 pos_Up = pos_Down;
	  int cond = 1;
	  Transform pooledObject = ObjectPooler.current.GetPooledObject().transform;
 
       pooledObject.transform.position = pos_Up;
	   if(!(pooledObject.active)){
	      pooledObject.active = true;
	      pooledObject.renderer.enabled = true;
	   }

	 // One pair of coins for each unit from mid to end, so the divisor counts down to 1.
	 int step  = Mathf.CeilToInt(posEnd.z - mid.z); 
      
	 // Coins alternate between the down side (toward start) and the up side (toward end), 1 unit
	 // each. For start z 0 and end z 8: step is 4, the apex is at 4, the down side goes 3, 2, 1, 0
	 // and the up side 5, 6, 7, 8. Each side drops by heightStep/4, /3, /2, /1.
	 while(pos_Down.z > posStart.z || pos_Up.z < posEnd.z) {
	   
	   pooledObject = ObjectPooler.current.GetPooledObject().transform;
	   
	    if(cond == 1){
	       cond = 2;
	       pos_Down.y = pos_Down.y - heightStep/step;
	       pos_Down.z = pos_Down.z - 1;
	       pooledObject.transform.position = pos_Down;
	    }else{
	       cond = 1;
	       pos_Up.y = pos_Up.y - heightStep/step;
	       pos_Up.z = pos_Up.z + 1;
	       pooledObject.transform.position = pos_Up;
	       step--;
	      
	    }
	  
	   if(!(pooledObject.active)){
	    pooledObject.active = true;
	    pooledObject.renderer.enabled = true;
	   }

       // Moving posStart forward makes the down-side test fail early. The loop then runs on the
       // up-side test, and the alternation keeps both sides equal.
       posStart.z = posStart.z + 1;
	  }
  }
   
   
    public int getRandomBlock() {
   	   int pick;
	   // Picks from 1 to Length-3 and swaps it into Length-2, so slot 0 and the last slot never
	   // move. For Length 6, slots 1–3 rotate into slot 4.
	   pick = Random.Range(1,currentBlocks.Length - 2); 
	   swap(pick,currentBlocks.Length - 2);
	   
	   return 0;
	}
	
	//swaps Block i and j
	public void swap(int i, int j){
	   
	   Transform temp  = currentBlocks[i];
	   currentBlocks[i] = currentBlocks[j];
	   currentBlocks[j] = temp;
		
	}

    /// <summary>
    /// Stops Update, so a pending world switch is no longer applied.
    /// </summary>
    public void  OnEndGame(){
	
	   this.enabled = false;
 
	}
   
}
