/*
 * Drives the player character: Update reads the keyboard axis, accelerometer and mouse/touch
 * input, sets the CharacterMotor's movement and jump input, and picks one animation on the child
 * MeshAnimation, while FixedUpdate runs per-step counters for wall bounces, ledge holds, climbing,
 * the rocket and hammer powerups and the end-of-level walk-away. Two clocks are used: fields such
 * as slashTimer and pushBackTimer advance by one per 0.1 s tick of unpaused Update time, while
 * powerupRocketTimer, wallBouncingCounter, walkAwayCounter and similar counters change once per
 * physics step. Touches on the left half of the screen slash, grab or throw, and touches on the
 * right half jump or start a wall bounce. The public methods PushBack, PushBackWind,
 * PushBackPlatform, BounceBack, StopJump and the Spawn methods change these counters and flags
 * from outside. Start must run first because it fetches the motor, stats, animation and
 * game-control references the rest of the class reads.
 */
using System;
using UnityEngine;

/// <summary>
/// This component takes user's input to the game and animate the character accordingly.
/// It also calls related functions, based on the parameters in game.
/// </summary>
public class ControlScript : MonoBehaviour
{
				public AudioClip slashSound;
				public AudioClip hitSound;
				public AudioClip jumpSound;
				/// <summary>
				/// Played through ControlBasics.PlaySound on every 15th physics step in which the
				/// player moves on the ground.
				/// </summary>
				public AudioClip walkingSound;

				/// <summary>
				/// Set by steering, wall bounces and the ledge logic; it also chooses which raycast
				/// a slash uses and which way a thrown block and an airborne push-back go.
				/// </summary>
				public int animationDirection; //0: right 1:left
		
				public GameObject hitParticle;
				public GameObject hitParticle2;
				public GameObject hitParticleLand;
				public GameObject jumpPowerupParticle;
				
				/// <summary>
				/// Cleared by a ground jump and a wall bounce and set here by PushBackWind's upward
				/// push; while either flag is set, an airborne jump shows jumphit/afterjumphit and
				/// a landing within 3 ticks shows landinghit instead of landing.
				/// </summary>
				public bool alreadyCollided;
				public bool alreadyCollidedHammer;
		
				/// <summary>
				/// Public, but Start replaces it with the CharacterMotor on this object, so a value
				/// assigned in the inspector is not kept.
				/// </summary>
				public CharacterMotor motor;

				public Transform leftHandBone;
				public GameObject leftHandBone2;//empty object to carry chestobject
				/// <summary>
				/// Applied to the carrier in LateUpdate while isCarrying is true: the rotation as
				/// world euler angles, the position relative to its parent.
				/// </summary>
				public Vector3 pickupRotation = new Vector3(0,-70,-70);
				public Vector3 pickupPosition = new Vector3(0,0,0.5f);
				public bool autoRotate = true;
				public float maxRotationSpeed = 360;
				/// <summary>
				/// Visible copy of the carried block; FixedUpdate switches it on and off to match
				/// isCarrying, and ThrowObject spawns the flying copy at its pose.
				/// </summary>
				public GameObject iceObstacleHeld;
		
				public Transform backBone; //empty object to carry rocket
				public Transform hammerBone;
				public GameObject meatPrefab;
				public GameObject rocketPrefab;
				public GameObject hammerPrefab;
				public GameObject thrownIceObstaclePrefab;
				/// <summary>
				/// Default hammer that FixedUpdate copies onto hammerBone each step; it is hidden
				/// while the power hammer is active and during the slow walk of the results screen.
				/// </summary>
				public GameObject woodHammer;
		
				/// <summary>
				/// Emits only while WallBounceSlide reports a wall slide; cleared whenever the
				/// player is not sliding.
				/// </summary>
				public ParticleEmitter wallParticle;
				
				/// <summary>
				/// Translation applied once per physics step while walkAwayCounter is between 151
				/// and 649; Transform.Translate uses local space by default.
				/// </summary>
				public Vector3 endMoveVector = new Vector3(0f, 0f, -0.1f);
		
		
				/// <summary>
				/// Flips between 0 and 1 on every frame with no slash running, so the value held
				/// when a slash starts picks smash (0) or attack2 (1).
				/// </summary>
				private int attackTypeAnim=0;
				private GameObject mountedHammer;
				private GameObject mountedRocket;
				/// <summary>
				/// Rigidbody prefab dropped in place of the mounted rocket when the rocket
				/// countdown reaches zero.
				/// </summary>
				public Rigidbody mountedRocketDead;
				/// <summary>
				/// Found among the children in Start; its transform is the model that is turned
				/// left and right, and its animation component plays every clip.
				/// </summary>
				private MeshAnimation animation3d;
				private PlayerStats stats;
				private ControlBasics gameControl;
				public bool isSlashing=false;
				public bool isJumping=false;
				
				/// <summary>
				/// Slash clock in 0.1 s ticks. Pressing slash sets it to 0; it then reads 0, 1, 2,
				/// 3 and 4 while below slashDuration 4.5, so a slash lasts five ticks. Starting at
				/// 4.5 means no slash runs at load.
				/// </summary>
				private float slashTimer=4.5f;
				private float slashDuration=4.5f;
				/// <summary>
				/// Hits are tested only while slashTimer lies strictly between 0.5 and 3, so on
				/// tick values 1 and 2.
				/// </summary>
				private float slashDurationHit = 0.5f;
				private float slashDurationHitEnd = 3f;
				/// <summary>
				/// PushBack resets pushBackTimer to 0; for ticks 0 to 8 the player is immune,
				/// cannot steer, and is driven sideways at pushBackPower. Immunity ends on the tick
				/// that reaches exactly 9.
				/// </summary>
				private float pushBackDuration=9f;
				private float pushBackTimer=9f;
				private float pushBackPower=0.3f;
				/// <summary>
				/// Accumulates Update time; whenever it exceeds 0.1 s it is reset to 0 and the tick
				/// clocks advance.
				/// </summary>
				private float timePassed = 0f;
				/// <summary>
				/// 0 drives the player toward negative x, 1 toward positive x.
				/// </summary>
				private float pushBackDirection=0f;
				public bool hasRocket=false;
				public bool hasPowerHammer=false;
				/// <summary>
				/// Jump powerup clock in ticks; a value equal to the duration means inactive.
				/// Setting it below 50 doubles jump height until it counts back up to 50.
				/// </summary>
				public float powerupJumpTimer=50f;
				public float powerupJumpDuration=50f;
				/// <summary>
				/// Counted down once per physics step; SpawnRocket loads 125 and SpawnHammer loads
				/// 500.
				/// </summary>
				public int powerupRocketTimer = 0;
				public int powerupHammerTimer = 0;
				/// <summary>
				/// Grab allowance in ticks, lowered by one per tick; a grab needs at least 1 left.
				/// </summary>
				public float grabbingCounter = 0;
				public bool isGrabbing=false;
		
				/// <summary>
				/// Set while the motor is jumping; the first frame on which the motor stops jumping
				/// clears it and restarts hasLandedTimer at 0.
				/// </summary>
				private bool hasLanded=false;
				/// <summary>
				/// Ticks since the last landing; the landing animations play below 3, so starting
				/// at 10 keeps them from playing at load.
				/// </summary>
				private float hasLandedTimer = 10f;
				/// <summary>
				/// Ticks since load, capped at 25; below 25 (about 2.5 s) steering, jumping and
				/// slashing are blocked.
				/// </summary>
				private int prepareTime = 0;
		
				/// <summary>
				/// Unmodified jump height read in Start; the jump powerup doubles from it and
				/// restores it.
				/// </summary>
				private float jumpHeightBase;
				private float jumpHeight;
				/// <summary>
				/// Set to 2 by OnTriggerStay on a climbable trigger and lowered by one per tick, so
				/// climbing continues for up to two ticks after the trigger is left.
				/// </summary>
				public int climbingCouter=0;
				/// <summary>
				/// Gravity read from the motor in Start; the walk-away sets it to 0, after which
				/// every gravity restore in FixedUpdate also yields 0.
				/// </summary>
				private float startGravity;
				/// <summary>
				/// 10 while sliding down a wall and 0 otherwise; FixedUpdate subtracts it from
				/// startGravity when it restores gravity.
				/// </summary>
				private float slideAntigravity = 0f;
		
				private bool isMeatInHand = false;
				private GameObject meatInHand;
		
				/// <summary>
				/// Built from angleX in Update, then rescaled and turned into the player's frame
				/// before it is handed to the motor.
				/// </summary>
				private Vector3 directionVector;
				/// <summary>
				/// Horizontal input, clamped to plus or minus 0.8 and then multiplied by
				/// ControlBasics.orientationSwitch; reset to 0 at the start of each unpaused frame
				/// and when a ledge hold stops the player.
				/// </summary>
				private float angleX;

				private bool lastAnimationIsWalking=false;
				private bool lastAnimationIsStanding=false;
				//counter to prevent slashtimer after pressing up
				private int bounceBackCounter=0;
				//counter to prevent playing sound all the time when running
				private int walkingCounter=0;
				//check if any object is picked
				private bool isCarrying = false;
				private Vector3 startHandPos;
				//counter from finishing middle part of the level to going away
				private int walkAwayCounter = 0;
				
				/// <summary>
				/// True on each physics step in which wallBouncingCounter was still above zero; it
				/// blocks steering and forces the jump animation.
				/// </summary>
				private bool isWallBouncing=false;
				/// <summary>
				/// Number of physics steps a wall bounce keeps overwriting the velocity.
				/// </summary>
				public int wallBouncingTime = 20;
				private int wallBouncingCounter=0;
				/// <summary>
				/// Steps during which WallBounceStart does nothing; a ground jump sets 20 and a
				/// wall bounce sets 65.
				/// </summary>
				public int lastBounceTime = 0;
				private int bounceDir=0; //1 left 0 right
				
				/// <summary>
				/// Physics steps the player is held when first running onto a ledge.
				/// </summary>
				public int atEdgeDuration=30;
				private bool isAtLeftEdge=false;
				private bool isAtRightEdge=false;
				private int atEdgeCounter=0;
				
				/// <summary>
				/// Initializing variables.
				/// </summary>
				void Start()
				{

								//stop the wallparticle on start
								wallParticle.emit=false;
								
								// starting hand position to position again once carring stuff stopped
								startHandPos = leftHandBone2.transform.localPosition;
								// stop carried object
								iceObstacleHeld.active= false;
								iceObstacleHeld.SetActiveRecursively(false);
								
								// defining animation, character controller component and stats component for later on 
								animation3d= ((MeshAnimation)GetComponentInChildren(typeof(MeshAnimation)));
								// Every later method reads this motor, so the object must carry a
								// CharacterMotor.
								motor = ((CharacterMotor)GetComponent(typeof(CharacterMotor)));
								// Saved so the jump powerup can set baseHeight to twice this value
								// and later restore it.
								jumpHeightBase=motor.jumping.baseHeight;
								stats = ((PlayerStats)GetComponent(typeof(PlayerStats)));
								// Needs an object tagged gameControl in the scene; its
								// ControlBasics provides the pause, tutorial and game-state values
								// read on each frame.
								GameObject controlObject = GameObject.FindWithTag("gameControl");
								gameControl = ((ControlBasics)controlObject.GetComponent(typeof(ControlBasics)));
								// Reference gravity restored by FixedUpdate after the rocket and
								// climbing end.
								startGravity=motor.movement.gravity;
								jumpPowerupParticle.active=false;
					
								if (ControlBasics.gameplayMode == 10) {
												motor.movement.maxGroundAcceleration=5f;
								}
				}
				/// <summary>
				/// Instantiate a rocket object.
				/// </summary>
				public void SpawnRocket(){
								// A second pickup replaces the one still mounted.
								if(mountedRocket!=null){
												Destroy(mountedRocket);
								}
								// Spawned at the player's pose; FixedUpdate then moves it onto
								// backBone each step.
								mountedRocket =(GameObject) Instantiate(rocketPrefab,transform.position,transform.rotation);
								// 125 physics steps of flight: while this counts down, FixedUpdate
								// turns gravity off and sets an upward speed of 5.
								powerupRocketTimer=125;
				}
				/// <summary>
				/// Instantiate a hammer object.
				/// </summary>
				public void SpawnHammer(){
								// A second pickup replaces the one still mounted.
								if(mountedHammer!=null){
												Destroy(mountedHammer);
								}
								// FixedUpdate moves it onto hammerBone on each step until the
								// countdown ends.
								mountedHammer =(GameObject) Instantiate(hammerPrefab,transform.position,transform.rotation);
								// 500 steps of power hammer; during the last 79 the hammer blinks.
								powerupHammerTimer=500;
				}


				/// <summary>
				/// move chestobject/carried object according to carrying status
				/// </summary>
				void LateUpdate(){
								//rotate in fixed rotation
								if( isCarrying ){
												// LateUpdate runs after animation is applied, so
												// these values replace the animated pose of the
												// carrier on each frame.
												leftHandBone2.transform.eulerAngles = pickupRotation;
												leftHandBone2.transform.localPosition=pickupPosition;
								}else{
												// Puts the carrier back at the local position
												// captured in Start; its rotation is left to the
												// animation.
												leftHandBone2.transform.localPosition = startHandPos;	
								}
				}

				/// <summary>
				/// FixedUpdate is called on a fixed time, used for physics calculations
				/// </summary>
				void FixedUpdate(){
								// Lowered before DetectEdges runs, so a ledge first seen on this
								// step keeps its full atEdgeDuration.
								if(atEdgeCounter>0){
												atEdgeCounter--;
								}
								DetectEdges();
								
								if(lastBounceTime>0){
												lastBounceTime--;
								}
								
								// A wall bounce overwrites the velocity on each of its steps with
								// 4 away from the wall plus 4 upward, and turns the facing with
								// it: bounceDir 1 goes left, 0 goes right.
								if(wallBouncingCounter > 0){
												wallBouncingCounter--;
												isWallBouncing=true;
												if(bounceDir==1){
																motor.movement.velocity= new Vector3(-4,0,0);
																animationDirection=1;
												}
												if(bounceDir==0){
																motor.movement.velocity= new Vector3(4,0,0);
																animationDirection=0;	
												}
												motor.movement.velocity += new Vector3(0,4,0);
								}else{
												isWallBouncing=false;	
								}
					
					
								// Counts only during the results screen while isMiddleFinished is
								// false; the walk-away stages below and in Update are keyed to
								// this count.
								if(gameControl.gameState==GameState.ScreenResults && !gameControl.isMiddleFinished){
												walkAwayCounter++;
								}
						
						
						
								//show the carried object
								if(isCarrying && !iceObstacleHeld.active){
												iceObstacleHeld.active=true;
												iceObstacleHeld.SetActiveRecursively(true);
								}
								//let it go
								if(!isCarrying && iceObstacleHeld.active){
												iceObstacleHeld.active=false;
												iceObstacleHeld.SetActiveRecursively(false);
								}
						
								//when walking on ground play sound
								if(angleX!=0f && motor.grounded){
												walkingCounter++;
												if(walkingCounter>14){
																ControlBasics.PlaySound(walkingSound);	
																walkingCounter=0;
												}
								}
						
							
								// BounceBack loads 10, so Update's forced upward velocity lasts
								// ten physics steps.
								if(bounceBackCounter > 0){
												bounceBackCounter--;
								}
						
								// The wooden hammer copies hammerBone's world position and
								// rotation on each step.
								woodHammer.transform.position = new Vector3(hammerBone.transform.position.x, hammerBone.transform.position.y, hammerBone.transform.position.z);
								woodHammer.transform.eulerAngles = new Vector3(hammerBone.transform.eulerAngles.x, hammerBone.transform.eulerAngles.y, hammerBone.transform.eulerAngles.z);
						
						
								if(powerupHammerTimer>0){
												powerupHammerTimer--;
												hasPowerHammer=true;
												if(woodHammer.active){
																woodHammer.SetActiveRecursively(false);	
												}
									
												if(powerupHammerTimer < 80){
																// Integer division groups the last 79 steps into
																// blocks of four: 79 to 76 give 19 (odd, full size),
																// 75 to 72 give 18 (even, shrunk to 0.01), so the
																// hammer blinks every four steps until it expires.
																if(powerupHammerTimer/4%2==0){
																				mountedHammer.transform.localScale = new Vector3(0.01f,0.01f,0.01f);	
																}else{
																				mountedHammer.transform.localScale = new Vector3(1f,1f,1f);
																}
												}
								}else{
												// With no power hammer time left, the mounted hammer
												// is destroyed and the wooden one shown again if it
												// was hidden.
												hasPowerHammer=false;
												if(mountedHammer!=null){
																Destroy(mountedHammer);	
												}
												if(!woodHammer.active){
															woodHammer.SetActiveRecursively(true);
												}
								}
								if(mountedHammer!=null){
												mountedHammer.transform.position = new Vector3(hammerBone.transform.position.x, hammerBone.transform.position.y, hammerBone.transform.position.z);
												mountedHammer.transform.eulerAngles = new Vector3(hammerBone.transform.eulerAngles.x, hammerBone.transform.eulerAngles.y, hammerBone.transform.eulerAngles.z);
								}
				


								if(powerupRocketTimer > 0){
												powerupRocketTimer--;
												hasRocket=true;
												motor.grounded = false;
												// Sideways speed is twice the input, so angleX 0.8
												// gives 1.6, with a fixed climb of 5 and gravity
												// off; grounded is cleared on each step so the motor
												// treats the player as airborne.
												motor.movement.velocity = new Vector3(angleX*2,5f,0f);
												motor.movement.gravity=0;
								}else{
												hasRocket=false;
												motor.movement.gravity=startGravity-slideAntigravity;
												if(mountedRocket!=null){
																// When the countdown ends, a loose Rigidbody copy is
																// spawned at the rocket's pose, spun about the world
																// up axis, given a backward impulse at a random
																// point above its centre and a random sideways push,
																// and the mounted rocket is destroyed.
																Rigidbody rocketCliff = ((Rigidbody)Instantiate(mountedRocketDead,mountedRocket.transform.position,mountedRocket.transform.rotation));
																rocketCliff.AddTorque(Vector3.up * 7f);
																rocketCliff.AddForceAtPosition((-mountedRocket.transform.forward) * UnityEngine.Random.Range(1, 2), mountedRocket.transform.position  + (mountedRocket.transform.up * (UnityEngine.Random.Range(2, 6))), ForceMode.Impulse);
																rocketCliff.AddRelativeForce(new Vector3(UnityEngine.Random.Range(70, 132), 350f, 0f));
																Destroy(mountedRocket);
												}
								}
								if(mountedRocket!=null){
												// Kept 0.2 above backBone with its z rotation offset
												// by -270 degrees.
												mountedRocket.transform.position = new Vector3(backBone.transform.position.x, backBone.transform.position.y+0.2f, backBone.transform.position.z);
												mountedRocket.transform.eulerAngles = new Vector3(backBone.transform.eulerAngles.x, backBone.transform.eulerAngles.y, backBone.transform.eulerAngles.z-270f);
								}
								
								//climbing
								if(climbingCouter > 0){
												motor.movement.gravity=0;	
												motor.grounded=false;
												float climbMove=0f;
												motor.jumping.jumping =false;
												animation3d.transform.eulerAngles = new Vector3(0f,0f,0f);	
												// Holding the button on the right half climbs up at
												// speed 2, on the left half down at 2; with no press
												// the vertical speed is 0, so the player hangs in
												// place.
												if(Input.GetMouseButton(0)){
																if(Input.mousePosition.x > Screen.width / 2){
																				climbMove=2;
																}
																if(Input.mousePosition.x <Screen.width / 2){
																				climbMove=-2;
																}
												}
												motor.movement.velocity=new Vector3(motor.movement.velocity.x,climbMove,0f);
								}else if(!hasRocket){
												// Outside climbing and rocket flight, gravity is
												// restored on each step, reduced by 10 while sliding
												// on a wall.
												motor.movement.gravity=startGravity-slideAntigravity;	
								}
						
								//finished level middle part
								if(walkAwayCounter>120){
												// After 120 steps in the results screen the player
												// becomes weightless, the KeepZ component on this
												// object is disabled, and the model turns 10 degrees
												// per step until its yaw reaches 340 or more.
												startGravity=0;
												motor.grounded=false;
												KeepZ keepZ = ((KeepZ)GetComponent(typeof(KeepZ)));
												keepZ.enabled=false;
												if(animation3d.transform.eulerAngles.y<340f){
																animation3d.transform.Rotate(0f,10f,0f);
												}
								}
						
								//finish level
								if(walkAwayCounter>650){
												// After 650 steps the player is scaled to zero size.
												this.transform.localScale = new Vector3(0f,0f,0f);	
								}
						
								//start walking away
								if(walkAwayCounter>150 && walkAwayCounter<650){
												// From step 151 to 649 the player moves by
												// endMoveVector on each step, 499 moves in all.
												this.transform.Translate(endMoveVector);
								}
						
								//hack to be near hammer for hittin wind obstacle
								if(slashTimer < slashDurationHitEnd){	
												// On slash ticks 0 to 2 the velocity is pinned to 1
												// sideways in the facing direction and 1 upward.
												if(animationDirection==0){
																motor.movement.velocity = new Vector3(1f,1f,0);
												}
												if(animationDirection==1){
																motor.movement.velocity = new Vector3(-1f,1f,0);
												}
								}
				}
				/// <summary>
				/// Update is called once per frame
				/// </summary>
				void Update () 
				{

								// Nothing below runs while paused or while a tutorial shows, so
								// the tick clocks also stand still.
								if(!gameControl.isPaused && !gameControl.isTutorialShown)
								{
												// should be animate
												bool shouldBeAnimate=true;
	
												// check jump animation
												isJumping=motor.jumping.jumping;
												// Cleared on each frame and set again below while a
												// slash is running.
												isSlashing=false;
												//cooldown time before hit again
												timePassed +=Time.deltaTime;
												// A tick fires when more than 0.1 s has gathered;
												// the remainder is dropped when timePassed is reset
												// to 0, so ticks are slightly longer than 0.1 s.
												if(timePassed>0.1f){
																timePassed = 0f;
																slashTimer++;
																pushBackTimer++;
																powerupJumpTimer++;
																prepareTime++;
																hasLandedTimer++;
													
																if(climbingCouter>0){
																				climbingCouter--;	
																}
													     
																// glove counter
																if(grabbingCounter>0){
																				grabbingCounter=grabbingCounter-1;
																}
												}
												
												// gameplay mode powerup conditions
												if(prepareTime<25){
																shouldBeAnimate=false;
												}else{
																// Holds prepareTime at 25 once the start-up delay
																// has passed, so the check above stays false.
																prepareTime=25;
												}
												if(hasRocket){
																shouldBeAnimate=false;
												}
												if(isWallBouncing){
																shouldBeAnimate=false;
												}
												// Each of these checks can only clear
												// shouldBeAnimate; any one of them blocks steering,
												// jumping and slashing on this frame.
												if(slashTimer < slashDuration){
																shouldBeAnimate=false;
																isSlashing=true;
												}
												if(slashTimer >= slashDuration && attackTypeAnim==1){
																attackTypeAnim=0;
												}else if (slashTimer >= slashDuration && attackTypeAnim==0){
																attackTypeAnim=1;					
												}
												// Immunity is reapplied on each frame of the
												// push-back window, so stats.isImmune stays true for
												// ticks 0 to 8.
												if(pushBackTimer < pushBackDuration){
																shouldBeAnimate=false;
																stats.isImmune=true;
												}
												// Exact equality works because the timer steps from
												// 0 in whole units; immunity ends on tick 9.
												if(pushBackTimer == pushBackDuration){					
																stats.isImmune=false;
								
												}
												if(powerupJumpTimer < powerupJumpDuration){
														stats.isPoweruppedJump=true;					
														// Doubles the height from the saved base, so
														// repeated frames give the same value rather than
														// doubling again.
														motor.jumping.baseHeight=jumpHeightBase*2f;
														if(!jumpPowerupParticle.active){
																	jumpPowerupParticle.active=true;
														}
												}
												// For ticks above 30, the flag set just above is
												// cleared again on even tick values, so from 31 to
												// 49 it alternates tick by tick; past 50 it stays
												// false.
												if(powerupJumpTimer > powerupJumpDuration -20 && powerupJumpTimer % 2 ==0){
															stats.isPoweruppedJump=false;
												}
												// On the tick the timer is back at exactly 50, the
												// powerup ends: flag cleared, particle hidden, jump
												// height restored.
												if(powerupJumpTimer == powerupJumpDuration){
															stats.isPoweruppedJump=false;
															if(jumpPowerupParticle.active){
																		jumpPowerupParticle.active=false;
															}
															motor.jumping.baseHeight=jumpHeightBase;
												}
												if(gameControl.gameState==GameState.GameOver){
																shouldBeAnimate=false;
												}
												if(gameControl.gameState==GameState.ScreenResults){
																shouldBeAnimate=false;
												}
						
								               
												// get input from keyboard or accellerometer
												angleX=0f;
												// Input is also read during rocket flight, because
												// FixedUpdate uses angleX for the rocket's sideways
												// speed.
												if(shouldBeAnimate || hasRocket)
												{
																//left right movement
																if(System.Math.Abs(Input.GetAxis("Horizontal"))>0.01f )
																{
																				angleX=Input.GetAxis("Horizontal");
																}else if(System.Math.Abs(Input.acceleration.y)>0.01f ){
																				// The accelerometer is used only when the axis is
																				// near zero; its y value is negated and scaled by 6
																				// with a dead zone of 0.4. Example: y = -0.1 gives
																				// 0.6 and is kept, y = 0.05 gives -0.3 and is
																				// zeroed, y = -0.2 gives 1.2 and is clamped below to
																				// 0.8.
																				angleX=-Input.acceleration.y;
																				angleX=angleX*6f;
																				if(angleX<0.4f && angleX>-0.4f){
																								angleX=0f;
																				}
																}
																if(angleX>0.8f){
																				angleX=0.8f;
																}
																if(angleX<-0.8f){
																				angleX=-0.8f;
																}
																angleX *=ControlBasics.orientationSwitch;
																
																directionVector = new Vector3(angleX, 0, 0);
												}
												
												// actual movement and animation
												//make movement here
												if(shouldBeAnimate)
												{
						
																// calculate the PlayerController movement vector
																if (directionVector.sqrMagnitude > 0.01f)
																{
																				// Inputs longer than 0.1 are normalised and rescaled
																				// by their length squared: angleX 0.8 becomes
																				// (1,0,0) times 0.64, so (0.64,0,0); shorter inputs
																				// pass through unchanged.
																				float directionLength = directionVector.magnitude;
																				directionVector = directionVector / directionLength;
																				directionLength = Mathf.Min(1, directionLength);
																				// Make the input vector more sensitive towards the extremes and less sensitive in the middle
																				// This makes it easier to control slow speeds when using analog sticks
																				directionLength = directionLength * directionLength;
																				// Multiply the normalized direction vector by the modified length
																				directionVector = directionVector * directionLength;
																}
																// Transform the input vector in a direction relatively to the direction the player currently looks
																directionVector = Camera.main.transform.rotation * directionVector;
																// Rotation that takes the reverse camera forward
																// onto the player's up axis; applied next so the
																// input follows the player's frame.
																Quaternion referentialShift = Quaternion.FromToRotation(-Camera.main.transform.forward, transform.up);

																// Transform the input vector to be aligned to our referential instead of the global one
																directionVector = referentialShift * directionVector;
									
									
																//at edge
																if(atEdgeCounter>0 && motor.grounded){
																				// stop it if the player is running to the direction
																				if(isAtRightEdge && angleX>0f){
																								motor.inputMoveDirection = new Vector3(0, 0, 0);	
																								angleX=0f;
																				}else if(isAtLeftEdge && angleX<0f){
																								motor.inputMoveDirection = new Vector3(0, 0, 0);	
																								angleX=0f;
																				}else{// reset if player is running aginst the edge
																								// Steering away from the ledge, or not steering,
																								// ends the hold at once; on this frame the motor
																								// keeps its previous move input.
																								atEdgeCounter=0;
																				}
																}else{
																				motor.inputMoveDirection = directionVector;
																}
									
																// Cleared on each controllable frame; only a
																// right-half press on the ground sets it back to
																// true.
																motor.inputJump = false;
		
																if(Input.GetMouseButton(0) && motor.grounded)
																{
																				// A grab is a left-half press on the ground while
																				// grabbingCounter is above zero; the next check also
																				// requires it to be at least 1.
																				if(Input.mousePosition.x < Screen.width / 2 && grabbingCounter>0f)
																				{
																								isGrabbing=true;
																				}else{
																								isGrabbing=false;
																				}
																}else{
																				isGrabbing=false;
																}
																//force no grabbing after some time
																if(grabbingCounter<1f)
																				isGrabbing=false;
				
																//jump
																if(Input.GetMouseButton(0) && motor.grounded && !isGrabbing)
																{
																				//jump
																				if(Input.mousePosition.x > Screen.width / 2)
																				{
																								// The landing particle is spawned slightly below and
																								// in front of the player.
																								Instantiate(hitParticleLand,new Vector3(this.transform.position.x,this.transform.position.y-0.55f,this.transform.position.z-0.3f),this.transform.rotation);
																								alreadyCollidedHammer=false;
																								alreadyCollided=false;
																								// Blocks WallBounceStart for 20 physics steps after
																								// a ground jump.
																								lastBounceTime=20;
																								motor.inputJump = true;
																								ControlBasics.PlaySound(jumpSound);
																				}
																				//slash normally
																				if(Input.mousePosition.x < Screen.width / 2 && !isCarrying)
																				{
																								// Holding the button keeps resetting the timer to 0;
																								// the sound plays only on a frame after a tick has
																								// raised it above 0.
																								if(slashTimer>0f)
																								{
																												ControlBasics.PlaySound(slashSound);
																									
																								}
																								slashTimer=0f;		
																				}
																}
																//hittin while carrying thrown
																if(Input.GetMouseButton(0) && motor.grounded && isCarrying)
																{
																				// Throwing needs a left-half press on the ground and
																				// at least one tick since the last slash started.
																				if(Input.mousePosition.x < Screen.width / 2 && slashTimer>0f)
																				{
																								isCarrying=false;
																								iceObstacleHeld.SetActiveRecursively(false);
																								ThrowObject();
																				}
																}
																//wallbounce jump
																if(Input.GetMouseButton(0) && !motor.grounded)
																{
																				if(Input.mousePosition.x > Screen.width / 2)
																				{
																								WallBounceStart();
																				}   
																}
												}
												else
												{
																// do not move
																motor.inputMoveDirection = Vector3.zero;
												}
						
												//bounce back animation
												if(bounceBackCounter > 0){
																// For the ten steps after BounceBack, vertical speed
																// is forced to 2 while the x speed follows the
																// current move input.
																motor.movement.velocity = new Vector3(motor.inputMoveDirection.x,2f,0f);	
												}

												//slash collision detection near hammer
												if(slashTimer > slashDurationHit && slashTimer < slashDurationHitEnd) 
												{
																// Runs on each frame of tick values 1 and 2, so one
																// enemy in range can be hit on several frames.
																PerformSlashCollisionDetection();
												}
												// pushback
												if(pushBackTimer < pushBackDuration)
												{
																// Push-back replaces the move input with a fixed 0.3
																// sideways for ticks 0 to 8; direction 0 pushes
																// toward negative x.
																if(pushBackDirection == 0)
																{
																				motor.inputMoveDirection = new Vector3(-pushBackPower, 0, 0);
																}
																if(pushBackDirection == 1)
																{
																				motor.inputMoveDirection = new Vector3(pushBackPower, 0, 0);						
																}
												}
												//if landed
												if(!motor.jumping.jumping && hasLanded){
																// The first frame after a jump ends restarts
																// hasLandedTimer, which drives the landing
																// animations for 3 ticks.
																this.hasLanded =false;
																this.hasLandedTimer=0f;
												}
						
												// happy ending part
												if(gameControl.gameState==GameState.ScreenResults)
												{
																//level is cleared
																if(gameControl.isMiddleFinished)
																{
																				// Plays sit only when eat is not already playing,
																				// then queues eat after it; the model faces the
																				// camera at yaw 180.
																				if(!animation3d.animation.IsPlaying("eat")){
																								animation3d.animation.Play("sit");
																				}
																				animation3d.animation.PlayQueued("eat");
																				if(meatInHand){
																								//meatmove
																								float handle = 0.4f;
																								// A rotation-only matrix turns the offset (-0.4, 0,
																								// 0) into the hand's frame, so the meat sits 0.4
																								// along the hand's local negative x and copies its
																								// rotation.
																								Matrix4x4 mat = Matrix4x4.TRS(Vector3.zero, leftHandBone.transform.rotation, Vector3.one);
																								Vector3 pos = leftHandBone.transform.position + mat.MultiplyVector(new Vector3(-1,0,0) * handle);
																								meatInHand.transform.eulerAngles = new Vector3(leftHandBone.transform.eulerAngles.x, leftHandBone.transform.eulerAngles.y,leftHandBone.transform.eulerAngles.z);
																								meatInHand.transform.position = new Vector3(pos.x,pos.y,pos.z);
																				}
																		
																				animation3d.transform.eulerAngles = new Vector3(0f,180f,0);
																}else{
																				// Walk-away staging by physics step count: faces the
																				// camera below 50, plays success then stand below
																				// 150, and plays slowwalk with the wooden hammer
																				// hidden from 150 on.
																				if(walkAwayCounter<50){   
																								animation3d.transform.eulerAngles = new Vector3(0f,180f,0);
																				}
																	
																				if(walkAwayCounter<150){
																								if(!animation3d.animation.IsPlaying("stand")){
																												animation3d.animation.Play("success");
																								}
																								animation3d.animation.PlayQueued("stand");
																				}else{
																												animation3d.animation.Play("slowwalk");
																												woodHammer.SetActiveRecursively(false);
																				}
																	
																}
										  
																// Horizontal speed is zeroed on each results frame;
																// the vertical part is kept.
																motor.movement.velocity=new Vector3(0f,motor.movement.velocity.y,0f);
										 
												// choose animation; if case
												}else if(hasRocket){
																// The animation choice is an ordered chain: results,
																// rocket, grabbing, climbing, slash, push-back,
																// landing, landing after a hit, then normal
																// movement.
																animation3d.animation.Play("afterjumphit");
												}else if(isGrabbing){
																// pushstart plays once, then pushing is queued to
																// loop behind it; the model is turned to the facing
																// side.
																if(!animation3d.animation.IsPlaying("pushing")){
																					animation3d.animation.Play("pushstart");
																
																}
																animation3d.animation.PlayQueued("pushing");
																if(animationDirection==0){
																				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x,90f,animation3d.transform.eulerAngles.z);
																}
																if(animationDirection==1){
																				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x,270f,animation3d.transform.eulerAngles.z);
																}
												}else if (climbingCouter>0){
																// Any nonzero velocity, including a sideways part,
																// plays climbing; only a full stop shows climbstand.
																if(motor.movement.velocity.sqrMagnitude > new Vector3(0,0,0).sqrMagnitude){
																				animation3d.animation.Play("climbing");
																}else{
																				animation3d.animation.Play("climbstand");
																}
												}else if (slashTimer < slashDuration){
													 	
																if(attackTypeAnim==0){
																animation3d.animation.Play("smash");
																}
																if(attackTypeAnim==1){
																				animation3d.animation.Play("attack2");
																}
																
																if(animationDirection==0){
																				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x,90f,animation3d.transform.eulerAngles.z);
																}
																if(animationDirection==1){
																				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x,270f,animation3d.transform.eulerAngles.z);
																}
												}else if(pushBackTimer < pushBackDuration){
																animation3d.animation.Play("hit");
												}else if (this.hasLandedTimer<3f && !alreadyCollided){
																animation3d.animation.Play("landing");
												}else{
																if((alreadyCollided || alreadyCollidedHammer)  && hasLandedTimer<3f){
																				animation3d.animation.Play("landinghit");
																}else{//normal mode
																
																//regular stand sit walk jump mode
																ChangeYToScale(1f);
																
																//look in the right direction
																if(angleX > 0)
																{
																				// The facing changes only with nonzero input, so it
																				// keeps its last value while the player stands.
																				this.animationDirection=0;
																}
																if(angleX < 0)
																{
																				this.animationDirection =1;
																}
																
																
		
																if (motor.grounded) // standing on ground
																{
																			
																				if(angleX==0 && !motor.jumping.jumping){ // not running not jumping
																				
																								// edge animation
																								if(isAtLeftEdge || isAtRightEdge){
																												
																												// While standing still on a detected ledge, the edge
																												// animation replaces stand.
																												animation3d.animation.Play("edge");
																								}else if(this.lastAnimationIsWalking){
																												animation3d.animation.CrossFade("stand");
																								}else{
																												animation3d.animation.Play("stand");
																								}
																				}else if(angleX !=0 && !motor.jumping.jumping){ // running not jumping
																								if(lastAnimationIsStanding){
																												animation3d.animation.CrossFade("walking");
																								}else{
																												animation3d.animation.Play("walking");
																								}
																				}
																		
																}else if(!motor.jumping.jumping){
																				// Airborne without a motor jump, such as after
																				// walking off a ledge, also uses the edge animation.
																				animation3d.animation.Play("edge");
																}
								
					
																//rotate the character over time, instead instantly
																if(animation3d.transform.eulerAngles.y < 270 && animationDirection==1){
																				// Turns at 550 degrees per second toward yaw 270
																				// when facing left or 90 when facing right, so a 180
																				// degree turn takes about 0.33 s.
																				animation3d.transform.Rotate(new Vector3(0,550*Time.deltaTime,0));
																}
																if(animation3d.transform.eulerAngles.y > 90 && animationDirection==0){
																				animation3d.transform.Rotate(new Vector3(0,-550*Time.deltaTime,0));
																}
																
																//positions for left and right
																if(animation3d.transform.eulerAngles.y < 90)
																{
																				// Euler y reads back in 0 to 360, so a turn that
																				// overshoots below 90 or above 270 is snapped back
																				// into that range.
																				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x,90f,animation3d.transform.eulerAngles.z);
																}
																if(animation3d.transform.eulerAngles.y > 270)
																{
																				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x,270f,animation3d.transform.eulerAngles.z);
																}
															
												}
												}
										   
									
												//const animations
												
												if (motor.jumping.jumping) // in air
												{
																//mark the player has somewhere landed
																this.hasLanded = true;
															
									
																// WallBounceSlide plays slide and returns true while
																// the player is against a wall; otherwise the slide
																// state is cleared and a jump animation chosen.
																if(WallBounceSlide()){
																				
																}else{
																slideAntigravity=0;
																wallParticle.emit=false;
																// jump animation
																if (alreadyCollided  || alreadyCollidedHammer) {
																				if(!animation3d.animation.IsPlaying("afterjumphit")){
																								animation3d.animation.Play ("jumphit");
																				}
									
																				animation3d.animation.PlayQueued ("afterjumphit");
																				// After a hit, jumphit plays first if afterjumphit
																				// is not already playing, then afterjumphit is
																				// queued.
																				ChangeYToScale(0.6f);
																				
																} else {
																				
																				animation3d.animation.Play ("jump");
																				ChangeYToScale(1.4f);
	
																}
																}
												}else{//if not jumping slideAntigravity = 0;
																// Clears the slide state whenever the motor is not
																// jumping.
																slideAntigravity=0;
																wallParticle.emit=false;
												}
			
												// bounce back animation case
												if(isWallBouncing){
																// Overrides whatever was chosen above for the whole
																// bounce.
																animation3d.animation.Play ("jump");
												}
									
												//animation for running
												if(animation3d.animation.IsPlaying("walking")){
																// Recorded at the end of the frame so the next frame
																// can choose CrossFade or Play.
																lastAnimationIsWalking=true;
												}else{
																lastAnimationIsWalking=false;
																
												}
												if(animation3d.animation.IsPlaying("stand")){
																lastAnimationIsStanding=true;
												}else{
																lastAnimationIsStanding=false;
												}
								}
				}
				
				
		
				/// <summary>
				/// Throws the object away.
				/// </summary>
				public void ThrowObject(){
								// The flying copy starts at the held block's position and rotation
								// and gets a force of 500 in the facing direction; the Update
								// branch that calls this hides the held block.
								GameObject obstacle =(GameObject) Instantiate(thrownIceObstaclePrefab,new Vector3(iceObstacleHeld.transform.position.x,iceObstacleHeld.transform.position.y,iceObstacleHeld.transform.position.z),iceObstacleHeld.transform.rotation);
								if(animationDirection==0){
												obstacle.rigidbody.AddForce(new Vector3(500,0,0));	
								}
								if(animationDirection==1){
												obstacle.rigidbody.AddForce(new Vector3(-500,0,0));	
								}
				}
				
				/// <summary>
				/// Stops the jump.
				/// </summary>
				public void StopJump(){				
								// Clears both motor velocities and any running wall bounce;
								// grounded is set false so the motor treats the player as
								// airborne.
								motor.grounded=false;	
								motor.movement.velocity=Vector3.zero;
								motor.movement.frameVelocity=Vector3.zero;
								wallBouncingCounter=0;
								
				}
		
				/// <summary>
				/// Performs the slashing collision detection.
				/// </summary>
				private void PerformSlashCollisionDetection()
				{
							// Does the ray intersect any objects excluding the player layer
								Vector3 forward = transform.TransformDirection(Vector3.right);
								Vector3 backward = transform.TransformDirection(Vector3.left);
								RaycastHit rightHit;
								RaycastHit leftHit;
								// Both rays are cast 1.1 units from the centre, but only the one
								// on the facing side is examined.
								bool right = Physics.Raycast(transform.position, forward, out rightHit,1.1f);
								bool left = Physics.Raycast(transform.position, backward, out leftHit,1.1f);
								
								// slash right
								if(animationDirection==0){
												if(right)
												{//attack
																// The tag chooses the component: the four enemy tags
																// call Die on EnemyAI1 to EnemyAI4, destroObstacle
																// calls Eliminate and starts carrying, and
																// chestObject calls Die.
																if(rightHit.collider.tag=="enemy"){
																				EnemyAI1 enemyAI = ((EnemyAI1)rightHit.collider.GetComponent(typeof(EnemyAI1)));	
																				enemyAI.Die();
																}
																if(rightHit.collider.tag=="enemy2"){
																				EnemyAI2 enemyAI = ((EnemyAI2)rightHit.collider.GetComponent(typeof(EnemyAI2)));	
																				enemyAI.Die();
																}
																if(rightHit.collider.tag=="enemy3"){
																				EnemyAI3 enemyAI = ((EnemyAI3)rightHit.collider.GetComponent(typeof(EnemyAI3)));	
																				enemyAI.Die();
																}
																if(rightHit.collider.tag=="enemy4"){
																				EnemyAI4 enemyAI = ((EnemyAI4)rightHit.collider.GetComponent(typeof(EnemyAI4)));																
																				enemyAI.Die();																
																}
																if(rightHit.collider.tag=="destroObstacle"){
																				DestroObstacle destroObstacle = ((DestroObstacle)rightHit.collider.GetComponent(typeof(DestroObstacle)));																
																				destroObstacle.Eliminate();	
																				// Eliminating an obstacle puts the block in the
																				// player's hands; FixedUpdate then shows the held
																				// copy.
																				isCarrying=true;
																}
																//bomb
																if(rightHit.collider.tag=="chestObject"){
																				ChestObject chestObject = ((ChestObject)rightHit.collider.GetComponent(typeof(ChestObject)));																
																				chestObject.Die();	
																}
												}
								}
								
								// slash left	
								if(animationDirection==1){
												// Mirror of the right-hand case for a player facing
												// left.
												if(left)
												{//attack
																if(leftHit.collider.tag=="enemy"){
																				EnemyAI1 enemyAI = ((EnemyAI1)leftHit.collider.GetComponent(typeof(EnemyAI1)));	
																				enemyAI.Die();
																}
																if(leftHit.collider.tag=="enemy2"){
																				EnemyAI2 enemyAI = ((EnemyAI2)leftHit.collider.GetComponent(typeof(EnemyAI2)));	
																				enemyAI.Die();
																}
																if(leftHit.collider.tag=="enemy3"){
																				EnemyAI3 enemyAI = ((EnemyAI3)leftHit.collider.GetComponent(typeof(EnemyAI3)));	
																				enemyAI.Die();
																}
																if(leftHit.collider.tag=="enemy4"){
																				EnemyAI4 enemyAI = ((EnemyAI4)leftHit.collider.GetComponent(typeof(EnemyAI4)));																
																				enemyAI.Die();																
																}
																if(leftHit.collider.tag=="destroObstacle"){
																				DestroObstacle destroObstacle = ((DestroObstacle)leftHit.collider.GetComponent(typeof(DestroObstacle)));																
																				destroObstacle.Eliminate();	
																				isCarrying=true;
																}
																//bomb
																if(leftHit.collider.tag=="chestObject"){
																				ChestObject chestObject = ((ChestObject)leftHit.collider.GetComponent(typeof(ChestObject)));																
																				chestObject.Die();	
																}
												}
								}
				}
		
				/// <summary>
				/// Pushes back the player if its hurt.
				/// </summary>
				/// <param name='directionToPush'>
				/// direction to push
				/// </param>
				public void PushBack(int directionToPush)
				{
								// While immune, the sound, particles and fixedCounter reset are
								// skipped, but the timer still restarts and the block is dropped,
								// so each further hit lengthens the push.
								if(!stats.isImmune)
								{
												ControlBasics.PlaySound(hitSound);
												Instantiate(hitParticle,this.transform.position,this.transform.rotation);
												Instantiate(hitParticle2,this.transform.position,this.transform.rotation);

												ControlBasics.fixedCounter=0f;
								}
								pushBackTimer = 0;
								//and drop heavy objects
								isCarrying=false;
								pushBackDirection = directionToPush;
								// In the air the given direction is replaced by the facing: facing
								// right (0) is pushed toward negative x, facing left (1) toward
								// positive x.
								if(!motor.grounded ){
												if(animationDirection==0){
																pushBackDirection = 0;
												}
												if(animationDirection==1){
																pushBackDirection = 1;
												}
								}

				}
		
				/// <summary>
				/// forces a jump as fall back
				/// </summary>
				public void BounceBack(){
								// Counted down in FixedUpdate; Update forces an upward speed of 2
								// while it is above zero.
								bounceBackCounter = 10;
								
								
				}
		
				/// <summary>
				/// if player is jumping against a wall
				/// </summary>
				/// <returns>
				/// boolean if player is sliding
				/// </returns>
				public bool WallBounceSlide(){
								Vector3 forward = transform.TransformDirection(Vector3.right);
								Vector3 backward = transform.TransformDirection(Vector3.left);
								Vector3 down = transform.TransformDirection(Vector3.down);
								RaycastHit leftHit;
								RaycastHit rightHit;
								// Short side rays of 0.5 find an adjacent wall; the 1.5 downward
								// ray rules out sliding close above the ground.
								bool right = Physics.Raycast(transform.position, forward, out  rightHit,0.5f);
								bool left = Physics.Raycast(transform.position, backward, out  leftHit,0.5f);
								bool downIn = Physics.Raycast(transform.position, down, 1.5f);
								// A slide needs no climbing, no ground contact, vertical speed
								// below 0.2, nothing within 1.5 below, and a wallCollider on the
								// facing side.
								if(climbingCouter<=0 && !motor.grounded  ){ 
												if(	motor.movement.velocity.y<0.2f && !downIn){
																if(	(left && animationDirection==1 && leftHit.transform && leftHit.transform.tag=="wallCollider") || (right && animationDirection==0 && rightHit.transform && rightHit.transform.tag=="wallCollider")){
																				animation3d.animation.Play ("slide");
																				// On the first frame of a slide the velocity is
																				// zeroed; later frames keep it and rely on the
																				// reduced gravity.
																				if(slideAntigravity==0f){
																								motor.movement.velocity=Vector3.zero;
																				}
																				slideAntigravity=10f;
																				wallParticle.emit=true;
																				return true;
																	
																}
												}
								}
								// Clears the slide state whenever a slide condition fails.
								slideAntigravity=0f;
								wallParticle.emit=false;
								return false;
				}
		
				/// <summary>
				/// if character is walking near edge it will turned around and stop for some time
				/// </summary>
				public void DetectEdges(){
						
								// only in jungle mode
								if(ControlBasics.gameplayMode==GameplayMode.NormalPlay){
												// Diagonal rays from 0.5 below the centre look for
												// ground ahead and behind; a miss on the facing side
												// marks a ledge.
												Vector3 forwardDown = transform.TransformDirection(Vector3.right+ Vector3.down);
												Vector3 backwardDown = transform.TransformDirection(Vector3.left+ Vector3.down);
												RaycastHit leftHit;
												RaycastHit rightHit;
												Vector3 rayStart = transform.position-new Vector3(0,0.5f,0);
												bool groundRight = Physics.Raycast(rayStart, forwardDown, out rightHit, 1f);
												bool groundLeft = Physics.Raycast(rayStart, backwardDown, out leftHit, 1f);
												Debug.DrawRay(rayStart,Vector3.down+Vector3.left);
												// The hold counter is loaded only on the step the
												// ledge is first seen, so standing at it does not
												// keep renewing the hold.
												if(motor.grounded && !groundLeft && animationDirection==1){
															if(!isAtLeftEdge){
																	atEdgeCounter=atEdgeDuration;	
															}
															isAtLeftEdge=true;
												}else{
														isAtLeftEdge=false;
												}
												// Mirror check for a player facing right with no
												// ground ahead and to the right.
												if(motor.grounded && !groundRight && animationDirection==0){
													if(!isAtRightEdge){
																				atEdgeCounter=atEdgeDuration;	
														}
														isAtRightEdge=true;
												}else{
															
														isAtRightEdge=false;
												}
												
						
								}
				}
		
				/// <summary>
				/// start wallbouncing if player toggle towards a wall while jumping
				/// </summary>
				public void WallBounceStart(){
								Vector3 forward = transform.TransformDirection(Vector3.right);
								Vector3 backward = transform.TransformDirection(Vector3.left);
								Vector3 down = transform.TransformDirection(Vector3.down);
								RaycastHit leftHit;
								RaycastHit rightHit;
								bool right = Physics.Raycast(transform.position, forward, out  rightHit,0.5f);
								bool left = Physics.Raycast(transform.position, backward, out  leftHit,0.5f);
								bool bottom = Physics.Raycast(transform.position, down, 1f);
								// A bounce needs the cooldown at zero, no climbing, no ground
								// contact, nothing within 1 below, and no bounce already running.
								if(lastBounceTime<=0 && climbingCouter<=0){
												if(!motor.grounded  && !bottom && wallBouncingCounter==0){ //if falling
																// Falling while facing a wallCollider within 0.5 to
																// the left bounces the player to the right; the
																// right-wall case below accepts vertical speed below
																// 0.2.
																if(	motor.movement.velocity.y<0f && left && animationDirection==1 && leftHit.transform && leftHit.transform.tag=="wallCollider"){
																				
																				alreadyCollided=false;
																				// Blocks another bounce for 65 physics steps.
																				lastBounceTime=65;
																				wallBouncingCounter=wallBouncingTime;
																				animationDirection=0;
																				bounceDir=0;
																	
																				Instantiate(hitParticleLand,new Vector3(this.transform.position.x,this.transform.position.y-0.55f,this.transform.position.z-0.3f),this.transform.rotation);
																				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x,90,animation3d.transform.eulerAngles.z);
																}
																if(	motor.movement.velocity.y<0.2f && right && animationDirection==0 && rightHit.transform && rightHit.transform.tag=="wallCollider"){
																				alreadyCollided=false;
																				lastBounceTime=65;
																				wallBouncingCounter=wallBouncingTime;
																				bounceDir=1;
																				animationDirection=1;
																				Instantiate(hitParticleLand,new Vector3(this.transform.position.x,this.transform.position.y-0.55f,this.transform.position.z-0.3f),this.transform.rotation);
																				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x,270,animation3d.transform.eulerAngles.z);
																	
																}
													
												}
								}
				}
		
				/// <summary>
				/// pushes back with wind 
				/// </summary>
				/// <param name='directionToPush'>
				/// where to push
				/// </param>
				public void PushBackWind(int directionToPush)
				{
									Vector3 forward = transform.TransformDirection(Vector3.right);
								Vector3 backward = transform.TransformDirection(Vector3.left);
								Vector3 up = transform.TransformDirection(Vector3.up);
								RaycastHit hit;
								bool above = Physics.Raycast(transform.position, up, out hit,0.5f);
								bool right = Physics.Raycast(transform.position, forward, 0.5f);
								bool left = Physics.Raycast(transform.position, backward,0.5f);
								//left and right
								if(directionToPush == 0 && !left)
								{
												// Directions 0 and 1 nudge the player by 0.04 per
												// call unless something lies within 0.5 on that
												// side.
												this.transform.position = this.transform.position+new Vector3(-0.04f,0,0);
								}
								if(directionToPush == 1 && !right)
								{
												this.transform.position = this.transform.position+new Vector3(0.04f,0,0);
								}
								
								//up
								if(directionToPush == 2)
								{
												// Direction 2 lifts the player by 0.04 per call with
												// gravity, jump height, fall speed and ground
												// acceleration set to 0, and marks the jump as a
												// hit.
												motor.movement.gravity=0;
												alreadyCollided=true;
												this.transform.position = this.transform.position+new Vector3(0,0.04f,0);
												motor.jumping.jumping = true;
												motor.jumping.baseHeight=0;
												motor.jumping.enabled=true;
												motor.grounded=false;
												motor.sliding.enabled=false;
												motor.movement.maxFallSpeed=0f;
												motor.movement.maxGroundAcceleration=0f;
								}
								
								// A platform within 0.5 above triggers a push-back in the facing
								// direction and 1 damage.
								if(above){ 
												if(hit.collider.CompareTag("platform")){
																PushBack(animationDirection);
																stats.Damage(1);
													
												}
								}
								
								
				}
		
				/// <summary>
				/// physically push backs the character
				/// </summary>
				/// <param name='directionToPush'>
				/// direction to be pushed
				/// </param>
				public void PushBackPlatform(int directionToPush)
				{
								Vector3 forward = transform.TransformDirection(Vector3.right);
								Vector3 backward = transform.TransformDirection(Vector3.left);
								bool right = Physics.Raycast(transform.position, forward, 0.5f);
								bool left = Physics.Raycast(transform.position, backward,0.5f);
								// Sets a sideways speed of 3, keeping the vertical speed, unless
								// something lies within 0.5 on that side.
								if(directionToPush == 0 && !left)
								{
												motor.movement.velocity = new Vector3(-3f,motor.movement.velocity.y,0);
								}
								if(directionToPush == 1 && !right)
								{
												motor.movement.velocity = new Vector3(3f,motor.movement.velocity.y,0);					
								}

				}

				private void ChangeYToScale(float scaleY){
				}
		
				/// <summary>
				/// Raises the trigger stay event.
				/// 
				/// </summary>
				/// <param name='other'>
				/// Other.
				/// </param>
				void OnTriggerStay(Collider other) {
			
								// Called on each physics step inside a trigger; reloading 2 keeps
								// climbing active, and Update's per-tick decrement ends it shortly
								// after the trigger is left.
								if(other.CompareTag("climbable")){
												climbingCouter=2;
								}
						
				}
}
