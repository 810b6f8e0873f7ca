using UnityEngine;
using System.Collections.Generic;
 

	/// <summary>
	/// Drives the runner from gestures and Animator state. Each frame it swaps colliders, clears
	/// one-shot Animator bools and aligns jump, climb and landing poses to obstacles and ground.
	/// </summary>
	public class CharacterControl : MonoBehaviour
	{
		public Collider[] colliders;
		public Collider mainCollider;
	    public LevelManager_GUI MANAGER;
		public Animator anim;                           
		public GameObject DeathAnim;					
		public GameObject CheckAnim;					
		public AudioClip impactClip;					
		public AudioClip footstepClip;					
		public AudioSource audioSource2;				
		public SkinnedMeshRenderer skinndedMesh;		
		public Camera cam;								
		
		//the 2D obstacle generator
		public Module mod;
		
		private AnimatorStateInfo currentState;	  	
		private AnimationInfo animInfo;					
		private Vector3 backupPos;						
		private AudioSource audioSource;				
		private Vector3 matchTarget;					
		private Transform currentTransform;		
		private Vector3 halfPos;						
		private GameObject obst;						
		private bool played_left_foot;					
		private bool played_right_foot;					
		private int index;								
		
		/// <summary>
		/// Raised with a null argument whenever a Generate trigger is crossed, so handlers must
		/// accept null. It is invoked without a null check, so a listener must be subscribed.
		/// </summary>
		public delegate void OnTrigger(GameObject x); 
		public static event OnTrigger Generate;	
		
		public delegate void PlayerInfo();
		/// <summary>
		/// Invoked without a null check on a fatal obstacle hit, so at least one listener must be
		/// subscribed.
		/// </summary>
		public static event PlayerInfo Dead;
		
		/// <summary>
		/// These hashes must match the state paths in the Animator controller exactly, or the
		/// nameHash checks below never succeed.
		/// </summary>
		private static int locomotionState = Animator.StringToHash("Base Layer.Run");
		private static int jumpState = Animator.StringToHash("Base Layer.Jump");
		private static int dive = Animator.StringToHash("Base Layer.Dive");
		private static int slideAndRoll = Animator.StringToHash("Base Layer.SlideAndRoll");	
		private static int jumpDownLow = Animator.StringToHash("Base Layer.JumpDownLow");
		private static int jumpDownFlip = Animator.StringToHash("Base Layer.JumpDownFlip");
		private static int fall = Animator.StringToHash("Base Layer.Fall");
		private static int roll = Animator.StringToHash("Base Layer.Roll");
		private static int jump2 = Animator.StringToHash("Base Layer.Jump2");
		private static int jump3 = Animator.StringToHash("Base Layer.Jump3");
		private static int jump4 = Animator.StringToHash("Base Layer.Jump4");
		private static int jump5 = Animator.StringToHash("Base Layer.Jump5");
		private static int slideState = Animator.StringToHash("Base Layer.Slide");
		private static int jumpUpMedium = Animator.StringToHash("Base Layer.JumpUpMedium");
		private static int jumpUpLow = Animator.StringToHash("Base Layer.JumpUpLow");
		private static int jumpUpHigh = Animator.StringToHash("Base Layer.JumpUpHigh");
		private static int stop = Animator.StringToHash("Base Layer.Stop");
		private static int idle = Animator.StringToHash("Base Layer.Idle");
		private int layerMask = 1 << 9;//this is the ground layer
		/// <summary>
		/// Layer 10 holds obstacles and is probed only by the forward ray in
		/// ArtificialMovementAssistance.
		/// </summary>
		private int ObstacleLayer = 1 << 10;
		//ray casting made easy
		private Ray ray;
		private RaycastHit hit = new RaycastHit();
		
	    /// <summary>
	    /// The gesture event is static, so unsubscribing on disable stops a disabled runner from
	    /// still receiving swipes.
	    /// </summary>
	    void OnEnable(){
	        Touch_info.getState += TouchInput;
	    }

	    void OnDisable(){
	        Touch_info.getState -= TouchInput;
	    }
		
		void Start ()
		{
			//get the half of the charecter
			halfPos = new Vector3(0f, 0.4f, 0f);
			//grab reference to object transform
			currentTransform = GetComponent<Transform>();
			//get the component audio source
			audioSource = GetComponent<AudioSource>();
		}		

	    /// <summary>
	    /// Gestures are honoured only while in Run, or as a tap in Idle or Stop. currentState comes
	    /// from the last Update, so input arriving before the first Update sees no valid state.
	    /// </summary>
	    void TouchInput(Touch_info.gest x){
	        if(currentState.nameHash == locomotionState){
	            if(x == Touch_info.gest.swipeUp){
	                string move = ArtificialMovementAssistance();
					anim.SetBool(move, true);
					// These two moves leave matchTarget untouched, so it is reset here. A non-zero
					// matchTarget is what keeps an obstacle hit from killing the runner.
					if (move == "Jump" || move == "JumpDownLow") { matchTarget = Vector3.zero;}
	            }
	            if(x == Touch_info.gest.swipeDown){
	                anim.SetBool("SlideAndRoll", true);
					matchTarget = Vector3.zero;
	            }
	            if(x == Touch_info.gest.swipeRight){
	                anim.SetBool("Dive", true);
					matchTarget = Vector3.zero;
	            }
				if(x == Touch_info.gest.swipeLeft){
	                anim.SetBool("Slide", true);
					matchTarget = Vector3.zero;
				}
	            if(x == Touch_info.gest.tap){
					anim.SetBool("Stop", true);
					matchTarget = Vector3.zero;
				}
				
	        }else if((currentState.nameHash == idle) || (currentState.nameHash == stop)){
	            if(x == Touch_info.gest.tap){
					//resume the game
					anim.SetBool("Resume", true);
				}
	        }
	    }
	
		void Update()
		{	
			//Get Animator Current info
			AnimatorStateInfo lastState = currentState;
			currentState = anim.GetCurrentAnimatorStateInfo(0);

			//Feet playing
			if(audioSource.enabled)
				PlayFootstep();
			

			//when it is in the run animation
			if (currentState.nameHash == locomotionState)
			{
				//back in Run: the target of the last assisted move no longer shields the runner
				if (lastState.nameHash != locomotionState) matchTarget = Vector3.zero;
				//the resume is taken
				anim.SetBool("Resume", false);
				//Reenable gravity
				rigidbody.useGravity = true;
				//active the capsule collider
				mainCollider.enabled = true;

				//deactive the box collider at run phase
				foreach (Collider item in colliders) {
					// Only one collider set is active at a time: the capsule while running and the
					// boxes in every other state.
					item.enabled = false;
				}
				
				//back up the current position
				backupPos = currentTransform.position;
				
				//we don't wanna camera rotate
				currentTransform.eulerAngles = Vector3.zero;
				
			} else {
				
				//active box colliders
				foreach (Collider item in colliders) {
					item.enabled = true;
				}
				
				//deactive capsule collider
				mainCollider.enabled = false;
			}
			/*------------------------ JUMPING -------------------------------*/
			//check if the character is in jump animation
			if (currentState.nameHash == jumpState) {
				//stop the jump bool
				anim.SetBool("Jump", false);
				
				//the jumping sound effect
				if ((currentState.normalizedTime > 0.52f) && (currentState.normalizedTime < 0.53)) {
					// This window spans only 1% of the clip, so the landing sound fires at most on
					// the few frames that fall inside it.
					audioSource.PlayOneShot(impactClip, 0.7f);
				}



				// Starting the ray 0.4 above the root keeps its origin above the ground surface,
				// so the ground is still hit when the root sits on it.
				ray = new Ray(transform.position + halfPos, -Vector3.up);
				hit = new RaycastHit();
				//for jumpingup
				if ((currentState.normalizedTime > 0.23f) && (currentState.normalizedTime < 0.38f)) {
					// backupPos is only refreshed while in Run, so the peak is 0.75 above the last
					// running height. A run at y = 1.2 gives a peak at y = 1.95.
					Vector3 target = backupPos + new Vector3 (0f, 0.75f, 0f);
					if (Physics.Raycast(ray, out hit, 100, layerMask)) {
						// When the root is already within 0.1 of the ground, no lift is matched.
						if (hit.distance > 0.1f) {
							if (anim.isMatchingTarget) {
								// A match already in progress is cancelled without snapping, so
								// the new target replaces it.
								anim.InterruptMatchTarget(false);
								// The mask weights only Y, and the 0.23 to 0.38 window equals the
								// gate above, so the lift happens entirely inside it.
								anim.MatchTarget (target, Quaternion.identity, AvatarTarget.Root, new MatchTargetWeightMask (new Vector3 (0, 1, 0), 0), 0.23f, 0.38f);
							} else {
								anim.MatchTarget (target, Quaternion.identity, AvatarTarget.Root, new MatchTargetWeightMask (new Vector3 (0, 1, 0), 0), 0.23f, 0.38f);
							}
						}

					}
				}
				//for jumping down
				if (currentState.normalizedTime > 0.5f) {	
					//matching target
					MatchTargetWhenJumpDown (0.05f, 0.5f, 0.65f);
				}
			}


			//character in Jump2 state
			if (currentState.nameHash == jump2) {
				
				//stop jump2 bool
				anim.SetBool("Jump2", false);
				
				//match target
				if (!anim.IsInTransition(0)) {
					// matchTarget was set by ArtificialMovementAssistance. The mask moves Y and Z
					// only, so the hand lands on the obstacle top without any sideways shift.
					anim.MatchTarget (matchTarget, Quaternion.identity, AvatarTarget.RightHand, new MatchTargetWeightMask (new Vector3 (0, 1, 1), 0), 0.25f, 0.392f);
				}
				
				//for jumping down
				if (currentState.normalizedTime > 0.57f) {	
					//matching target
					MatchTargetWhenJumpDown (0.1f, 0.58f, 0.63f);
				}
			}
			
			
			//charater in Jump3 state
			if (currentState.nameHash == jump3) {
				
				//stop jump3
				anim.SetBool("Jump3", false);
				
				//match target
				if (!anim.IsInTransition(0)) {
					anim.MatchTarget (matchTarget, Quaternion.identity, AvatarTarget.LeftHand, new MatchTargetWeightMask (new Vector3 (0, 1, 1), 0), 0.265f, 0.38f);
				}
				
				//for jumping down
				if (currentState.normalizedTime > 0.53f) {	
					//matching target
					MatchTargetWhenJumpDown (0.1f, 0.535f, 0.671f);
				}
			}
			
			
			//character in jump4 state
			if (currentState.nameHash == jump4) {
				
				//stop jump4
				anim.SetBool("Jump4", false);
				
				//match target
				if (!anim.IsInTransition(0)) {
					anim.MatchTarget (matchTarget, Quaternion.identity, AvatarTarget.LeftHand, new MatchTargetWeightMask (new Vector3 (0, 1, 1), 0), 0.218f, 0.258f);
				}
				
				//for jumping down
				if (currentState.normalizedTime > 0.39f) {	
					//matching target
					MatchTargetWhenJumpDown (0.05f, 0.359f, 0.534f);
				}
			}
			
			
			//character in jump5 state
			if (currentState.nameHash == jump5) {
				
				//stop jump5
				anim.SetBool("Jump5", false);
				
				//match target
				if (!anim.IsInTransition(0)) {
					anim.MatchTarget (matchTarget, Quaternion.identity, AvatarTarget.RightHand, new MatchTargetWeightMask (new Vector3 (0, 1, 1), 0), 0f, 0.2f);
				}
				
				//for jumping down
				if (currentState.normalizedTime > 0.39f) {	
					//matching target
					MatchTargetWhenJumpDown (0.1f, 0.4f, 0.53f);
				}
			}
			
			
			//character in jumpUpHigh state
			if (currentState.nameHash == jumpUpHigh) {
				
				//stop the bool
				anim.SetBool("JumpUpHigh", false);
				
				//using no graviity to characater
				rigidbody.useGravity = false;
				
				if (!anim.IsInTransition(0)) {
					anim.MatchTarget (matchTarget, Quaternion.identity, AvatarTarget.LeftHand, new MatchTargetWeightMask (new Vector3 (0, 1, 1), 0), 0.095f, 0.3f);
				}
			}
			
			
			//character in jumpUpMedium state
			if (currentState.nameHash == jumpUpMedium) {
				
				//stop bool jumpUpMedium
				anim.SetBool("JumpUpMedium", false);
				
				//using no gravity
				rigidbody.useGravity = false;
				
				if (!anim.IsInTransition(0)) {
					anim.MatchTarget (matchTarget, Quaternion.identity, AvatarTarget.RightHand, new MatchTargetWeightMask (new Vector3 (0, 1, 1), 0), 0.2f, 0.34f);
				}
			}
			
			
			//character in JumpUpLow state
			if (currentState.nameHash == jumpUpLow) {
				
				//stop the bool of jumpUpLow
				anim.SetBool("JumpUpLow", false);
				
				//using no gravity
				rigidbody.useGravity = false;
				
				if (!anim.IsInTransition(0)) {
					anim.MatchTarget (matchTarget, Quaternion.identity, AvatarTarget.RightFoot, new MatchTargetWeightMask (new Vector3 (0, 1, 1), 0), 0.23f, 0.5f);
				}
			}
			
			if (currentState.nameHash == jumpDownLow) {
				//Stop the animation
				anim.SetBool("JumpDownLow", false);
				
				if (currentState.normalizedTime > 0.4f) {
					MatchTargetWhenJumpDown(0.1f, 0.5f, 0.67f);
				}
			}
			
			
			if (currentState.nameHash == jumpDownFlip) {
				//Stop the animation
				anim.SetBool("JumpDownFlip", false);
				
				//matching the ground
				if(currentState.normalizedTime > 0.44f && currentState.normalizedTime <= 0.6f){
					// The arguments are the clearance still counted as airborne, then the
					// normalized start and end times of the landing match.
					MatchTargetWhenJumpDown(0.1f, 0.463f, 0.604f);
				}
				//if not falling
				else if(currentState.normalizedTime > 0.6f){
					check_for_fall();
				}
			}
			
			/*------------------------------- JUMPING END ----------------------*/
			
			
			/*------------------------------ SLIDING / ROLLING / DIVING --------*/
			
			if (currentState.nameHash == dive) {
				//Stop the animation
				anim.SetBool("Dive", false);
				
				//diving effect
				if ((currentState.normalizedTime > 0.54f) && (currentState.normalizedTime < 0.55)) {
					audioSource.PlayOneShot(impactClip, 0.7f);
				}
				
				if(currentState.normalizedTime > 0.3f)
				{
					MatchTargetWhenJumpDown(0.1f, 0.3f, 0.55f);
				}				
			}
			
			if(currentState.nameHash == slideAndRoll)
			{
				//Stop the animation
				anim.SetBool("SlideAndRoll", false);
			}
			
			if(currentState.nameHash == slideState)
			{
				//stop the animation
				anim.SetBool("Slide", false);
			}
			
			if (currentState.nameHash == fall) {
				//Stop the animation
				anim.SetBool("Fall", false);
				
				// check_for_distance also returns 0 when no ground lies within 100 units, so that
				// case counts as ground reached as well.
				if (check_for_distance() < 0.2f) {
					anim.SetBool("DetectedGround", true);
				}
			}
			
			if (currentState.nameHash == roll) {
				// Cleared on Roll so the next Fall starts without a stale landing flag.
				anim.SetBool ("DetectedGround", false);
			}
			if (currentState.nameHash == stop) {
				anim.SetBool ("Stop", false);
			}
		}
		
		/// <summary>
		/// Each foot sounds once per contact. The flag is only re-armed after the ray hits ground
		/// farther than 0.055 below the foot. A miss beyond 1 unit leaves the flag as it was.
		/// </summary>
		void PlayFootstep(){
			//since there is no link for the foot current, it is easy to cast rays to grab foot current
			Ray footRay_left = new Ray(anim.GetIKPosition(AvatarIKGoal.LeftFoot), -Vector3.up);
			Ray footRay_right = new Ray(anim.GetIKPosition(AvatarIKGoal.RightFoot), -Vector3.up);
			RaycastHit footHit = new RaycastHit();
			
			//grab left foot current
			if (Physics.Raycast(footRay_left, out footHit, 1f, layerMask)) {
				if (footHit.distance < 0.055f) {
					if (!played_left_foot) {
						audioSource.PlayOneShot (footstepClip, 1f);
						played_left_foot = true;
					}
				} else {
					played_left_foot = false;
				}
			}
			//right foot current
			if (Physics.Raycast(footRay_right, out footHit, 1f, layerMask)) {
				if (footHit.distance < 0.055f) {
					if (!played_right_foot) {
						audioSource.PlayOneShot (footstepClip, 1f);
						played_right_foot = true;
					}
				} else {
					played_right_foot = false;
				}
			}
		}
		//check if the ray get something
		float check_for_distance ()
		{
			// Ray normalises its direction, so the factor 10 has no effect; the reach comes from
			// the 100 in the raycast call.
			ray = new Ray(currentTransform.position, -Vector3.up * 10);
			hit = new RaycastHit();
			Debug.DrawRay(ray.origin, ray.direction);
			if (Physics.Raycast(ray, out hit, 100, layerMask)) {
				return hit.distance;
			} else {
				// Zero is returned both for no hit and for touching ground.
				return 0f;
			}
		}
		
		//helper method to detect if there's a ground beneath the character
		//this is used when the character is in a jump down state
		void check_for_fall ()
		{
			// More than 0.7 of empty space below counts as a fall. A missing ground hit returns 0
			// and never triggers it.
			if (check_for_distance () > 0.7f) {
				anim.SetBool("Fall", true);
			}
		}
		
		//this method help the character jump down and match the ground
		/*
		 * Two scopes here: the first one is when the character is above the ground
		 * ex. when the ground is a machine or high place, the character will reach and
		 * match the target if he runs above it. Without the first scope, the character
		 * will just fall down to the ground.
		 * 
		 * the second scope is control the match target by the method match target
		 * just like the statement below, the target is a point which could be set in the
		 * start or end of the action.
		 */
		void MatchTargetWhenJumpDown(float dis, float startT, float targetT)
		{
			//integration ray
			ray = new Ray(currentTransform.position, -Vector3.up * 10);
			hit = new RaycastHit();
			
			// Ground closer than dis counts as already landed, so no match starts. The left foot
			// is then pulled down onto the hit point on Y only.
			if (Physics.Raycast(ray, out hit, 100, layerMask)) {
				//the first scope
				if (hit.distance > dis) {
					//the second one
					if (anim.isMatchingTarget) {
						anim.InterruptMatchTarget(false);
						anim.MatchTarget (hit.point, Quaternion.identity, AvatarTarget.LeftFoot, new MatchTargetWeightMask (new Vector3 (0, 1, 0), 0), startT, targetT);
					} else {
						anim.MatchTarget (hit.point, Quaternion.identity, AvatarTarget.LeftFoot, new MatchTargetWeightMask (new Vector3 (0, 1, 0), 0), startT, targetT);
					}
				}
			}			
		}

	    
		//play sound effect
		void PlayClip(AudioClip clip)
		{
			// This is a separate source from the one-shot footstep and impact source. Replacing
			// its clip stops only the previous zone clip.
			audioSource2.clip = clip;
			audioSource2.Play();
		}
		
		
		/// <summary>
		/// Obstacle contact kills only when matchTarget is zero. An assisted move that set a target
		/// passes through the obstacle it was aimed at.
		/// </summary>
		void OnTriggerEnter(Collider x){//handle the trigger event
			
			//colliding with deadly obstacle
			if (x.tag == ("Obstacle") && matchTarget == Vector3.zero) {
				
				//deactive the obstacle
				obst = x.gameObject;
				obst.SetActive (false);
				
				//create the death animation
				Vector3 pos = new Vector3 (currentTransform.position.x, currentTransform.position.y + 0.5f, currentTransform.position.z);
				// Spawned 0.5 above the root so the effect is centred on the body rather than at
				// the feet.
				Instantiate (DeathAnim, pos, Quaternion.identity);
				
				//using animation curve
				anim.applyRootMotion = false;
				
				//deactive the skinned mesh renderer
				skinndedMesh.enabled = false;
				
				//stop the camera
				cam.GetComponent<CameraControl>().enabled = false;
				

				//fire dead response
				Dead();
				
			}
			
			if (x.tag == "Audio") {
								
				// Every trigger tagged Audio must carry an AudioInfo component.
				AudioInfo info = x.gameObject.GetComponent<AudioInfo>();
				
				PlayClip(info.clip);//play the clip
			}
			
			if (x.tag == ("Generate")) {//handle obstacle module generation
				// Only X is moved to the trigger's X. Destroying the trigger afterwards keeps it
				// from firing twice.
				Generate(null);	//invoke the generate event
				//move character to the next zone
				currentTransform.position = new Vector3 (x.transform.position.x, currentTransform.position.y, currentTransform.position.z);
				Destroy (x.gameObject);//destroy the cube and generate new enviroment
			}
		}
		
		void OnCollisionEnter(Collision col){//to avoid raising errors in console the gravity collider is left connected to character rigidbody
			// Vertical closing speed sets the volume, clamped to 0..1, so upward or zero speed
			// plays silently.
			audioSource.PlayOneShot (impactClip, Mathf.Clamp01 (col.relativeVelocity.y));
		}

	    /// <summary>
	    /// Chooses the swipe-up move from the obstacle up to 2 units ahead and its scale. For
	    /// aligned moves it also stores the point the hand or foot should reach in matchTarget.
	    /// </summary>
	    string ArtificialMovementAssistance() {
			//this calculates the location of the anchor
			Vector3 anchor = new Vector3(currentTransform.position.x, 
	                                         currentTransform.position.y + 0.2f,
	                                         currentTransform.position.z);
			
			// The probe starts 0.2 above the root, so obstacles lower than that are not seen.
			Ray checkRay = new Ray(anchor, Vector3.forward);
	        RaycastHit hit;
	        List<string> availableActions = new List<string>();
	        Debug.DrawRay(checkRay.origin, checkRay.direction);
	        if (Physics.Raycast(checkRay, out hit, 2 , ObstacleLayer)) {
	            // Depth (scale Z) sorts obstacles: below 0.02 is a block sorted by height, 0.02 to
	            // 0.1 is a thin fence, and deeper is a thick fence.
	            if(hit.collider.transform.localScale.z >= 0.02f){//is not a wall, the cube is very small to pass o jump onto
	                if(hit.collider.transform.localScale.z <= 0.1f){//fences can be run or jumped onto
						// IsBetween takes max before min. The ranges overlap, so one distance can
						// qualify several vaults, and one of them is picked.
						if(IsBetween(hit.distance, 1.95f, 1.61f)) availableActions.Add("Jump2");
						if(IsBetween(hit.distance, 1.78f, 1.57f)) availableActions.Add("Jump3");
						if(IsBetween(hit.distance, 1.55f, 0.8f)) availableActions.Add("Jump4");
						if(IsBetween(hit.distance, 1.47f, 0.65f)) availableActions.Add("Jump5");
						//if the possibility to clear the obstacle in a jump can't be calculated, just jump
						if(availableActions.Count == 0)
							return "Jump";
						//else compute the possibilities and randomly return the action
						index = RandomNumber(0, availableActions.Count - 1);					
						string  availableAction = availableActions[index];
		                // Y is the top face plus 0.17, assuming a centre pivot. A fence at y 0.5
		                // with height 1 gives 0.5 + 0.5 + 0.17 = 1.17.
		                if (availableAction == "Jump5")  matchTarget = new Vector3(0, hit.transform.position.y + hit.transform.localScale.y/2 + 0.17f, hit.transform.position.z);
		                else matchTarget = new Vector3(0, hit.transform.position.y + hit.transform.localScale.y/2 + 0.17f, hit.transform.position.z);
						
						return availableAction;
						
					}else{//obstacle is a bit taller
						if(IsBetween(hit.distance, 1.85f, 1.52f)) availableActions.Add("Jump2");
						if(IsBetween(hit.distance, 1.78f, 1.52f)) availableActions.Add("Jump3");
						if(availableActions.Count == 0)
							return "Jump";
						// For thick fences Z is the far face, centre plus half depth, so the hand
						// lands past the middle.
						matchTarget = new Vector3(0, hit.transform.position.y + hit.transform.localScale.y/2 + 0.17f, hit.transform.position.z + hit.transform.localScale.z/2);
						index = RandomNumber(0, availableActions.Count - 1);					
						return availableActions[index];
						
					}				
				}else{//special block
	                // Block height picks the climb: up to 0.4 is low, up to 0.5 is low or medium,
	                // up to 0.7 is medium, and anything taller is high. Targets sit 0.05 past the
	                // near face.
	                if (hit.collider.transform.localScale.y <= 0.4) {
						if(IsBetween(hit.distance, 1.9f, 1.3f)){
							matchTarget = new Vector3(0, hit.transform.position.y + hit.transform.localScale.y/2 + 0.1f, hit.transform.position.z - hit.transform.localScale.z/2 + .05f);
							return "JumpUpLow";
						}
	                    else return "Jump";
	                }else if (hit.collider.transform.localScale.y <= 0.5f) {
						if(IsBetween(hit.distance, 1.9f, 1.3f)) availableActions.Add("JumpUpLow");
						if(IsBetween(hit.distance, 1.5f, 0.85f)) availableActions.Add("JumpUpMedium");
						if(availableActions.Count == 0)
							return "Jump";
						index = RandomNumber(0, availableActions.Count - 1);	
						string availableAction = availableActions[index];
						if (availableAction == "JumpUpMedium")
							matchTarget = new Vector3(0, hit.transform.position.y + hit.transform.localScale.y/2 + 0.1f, hit.transform.position.z - hit.transform.localScale.z/2 + .05f);
						if (availableAction == "JumpUpLow") 
							matchTarget = new Vector3(0, hit.transform.position.y + hit.transform.localScale.y/2 + 0.1f, hit.transform.position.z - hit.transform.localScale.z/2 + .05f);
						return availableAction;
						
	                }else if (hit.collider.transform.localScale.y <= 0.7f) {
						if(IsBetween(hit.distance, 1.3f, 0.7f)){
							matchTarget = new Vector3(0, hit.transform.position.y + hit.transform.localScale.y/2 + 0.1f, hit.transform.position.z - hit.transform.localScale.z/2 + .05f);
							return "JumpUpMedium";
						}
	                    else return "Jump";
	                }else {
						if(IsBetween(hit.distance, 2.0f, 0.1f)){
							matchTarget = new Vector3(0, hit.transform.position.y + hit.transform.localScale.y/2 + .05f, hit.transform.position.z - hit.transform.localScale.z/2 + .05f);
							return "JumpUpHigh";
						}else{
							return "Jump";
						}
	                }					
				}
				
			}else{
				return "Jump";
			}
		}
		/// <summary>
		/// Both bounds are inclusive.
		/// </summary>
		bool IsBetween(float distance, float max, float min) {
			if (distance >= min && distance <= max) {
				return true;
			}else{
				return false;
			}
		}
		//find the more precisely number from the time number
		//I just use the current time to generate and auto complement
		int RandomNumber(int min, int max)
	    {
			//create a number from current time
			int numberCurr = (int)Time.time;
			//if they are the same this line of code will make for minimum == 0
			numberCurr = numberCurr % 10;
			//take out portions of (max + 1) till minimum of 0
			int portions = numberCurr / (max + 1) ;
			// This subtracts (max + 1) until the value drops below it, which is the remainder. At
			// Time.time 37.4 with max 1: 37 becomes 7, and 7 − 3×2 = 1. Result lies in 0..max.
			for(int i = 1; i <= portions; ++i)
			{
			   numberCurr = numberCurr - (max + 1);
			}
			
			return numberCurr; 
	     
	    }	
		
	}
