/*
 * Tracks damage to the player car from hits by objects tagged "Opponent" and handles pickups by
 * tag, sharing flags and counters with other scripts through PlayerPrefs. OnCollisionEnter raises
 * CarHitValue and drains the health bar. When damage reaches MaxCarHitValue it starts a one-time
 * crash: the follower is disabled, the rigidbody is pushed, and Update adds spin torque until
 * LerpFalse runs at 1.5 s. StopRigidBody at 3 s sleeps the body and asks the game manager to show
 * revive objects. OnRevive undoes the crash and puts the car back in its lane, using the pose
 * captured in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionDetectorCS : MonoBehaviour {
	/// <summary>
	/// Count of opponent hits taken. Hits stop raising it at MaxCarHitValue, health pickups lower
	/// it, and OnRevive resets it to 0.
	/// </summary>
	public int CarHitValue;
	/// <summary>
	/// Hits that destroy the car. Each hit also drains 1/MaxCarHitValue of the health bar, for
	/// example 0.1 per hit at the default 10.
	/// </summary>
	public int MaxCarHitValue = 10;
	public hoMove ParentMover;	
	public ObjectFollowCS ParentFollower;
	public GameObject CrashCamera;	
	private Vector3 CrashRotation1 = new Vector3(0, 10, 0);
	private Vector3 CrashRotation2 = new Vector3(0, -10, 0);	
	/// <summary>
	/// True from the crash until LerpFalse runs; while it is set, Update adds spin torque every
	/// frame.
	/// </summary>
	bool LerpCar;
	/// <summary>
	/// Set to 1–4 at random on a crash and chooses the direction and strength of the spin torque in
	/// Update; 0 applies no torque.
	/// </summary>
	int CrashSpin;
	public Game_Manager_CS GMCS;
	public PlayerCarAI_CS PCAI;
	/// <summary>
	/// Local pose captured in Start; OnRevive places the car relative to it.
	/// </summary>
	Vector3 OrignalPosition;	
	Vector3 OrignalRotation;
	public Image HealthBarImg;
	public GameObject SmokeTrail1;
	public GameObject SmokeTrail2;
	public GameObject SmokeTrail3;	
	public GameObject SmokeTrail4;
	public GameObject SmokeTrail5;
	
	public Transform MainCamera;
	//Audio
	public GameObject LowHealthBeepAudio;
	public GameObject LowHealthAudio;
	public GameObject CarSkidMarks;
	public AudioClip FirstHitSound;
	public AudioClip FirstHitSound2;
	public AudioClip FirstHitSound3;
	public AudioClip FirstHitSound4;
	public AudioClip FirstHitSound5;
	public AudioClip CarSkidSound;
	public AudioClip CarSkidSound2;
	public GameObject CashPickupSound;
	public GameObject HealthPickupSound;
	public GameObject FuelPickupSound;
	public GameObject FuelPickupSound2;
	public GameObject HealthPickupSound2;
	public GameObject BoostPickupSound;
	public GameObject MotionPickupSound;
	public GameObject RevivePickupSound;
	public GameObject BoostPlus1Obj;
	public GameObject MotionPlus1Obj;
	public GameObject CarHitEffect;
	public GameObject CarHitEffect2;
	public PlayerFuelManagerCS PFMCS;
	/// <summary>
	/// Makes the crash run only once, even if more hits arrive at full damage, until OnRevive
	/// clears it.
	/// </summary>
	bool once;
	
	//Shaker
	public ShakerCS SCS;
	
	
	
	// Use this for initialization
	void Start () {
		CrashCamera.SetActive(false);
		
		CarSkidMarks.SetActive(false);
		
		// The pose is captured before anything can move the car, because OnRevive offsets each
		// lane from it.
		OrignalPosition = transform.localPosition;
		OrignalRotation = transform.localEulerAngles;
		
		MotionPlus1Obj.SetActive(false);
		BoostPlus1Obj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// The smoke trail depends on the hits left. At 0 left only trail 1 shows. At 1 left trails
		// 1 and 5 show, LOW_HEALTH is 1 and the low-health sounds play. At 2, 3 and 4 left, trails
		// 4, 3 and 2 show, and at 5 or more none do. For example, Max 10 with 7 hits leaves 3, so
		// trail 3 shows. Audio objects change only when SOUND is 1, and at full damage only the
		// beep is switched off.
		if(CarHitValue >= MaxCarHitValue){
			SmokeTrail1.SetActive(true);
			SmokeTrail2.SetActive(false);
			SmokeTrail3.SetActive(false);			
			SmokeTrail4.SetActive(false);
			SmokeTrail5.SetActive(false);
			
			PlayerPrefs.SetInt("LOW_HEALTH",0);
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1)
				LowHealthBeepAudio.SetActive(false);
		}
		else if(MaxCarHitValue - CarHitValue == 1){
			SmokeTrail1.SetActive(true);
			SmokeTrail2.SetActive(false);
			SmokeTrail3.SetActive(false);			
			SmokeTrail4.SetActive(false);
			SmokeTrail5.SetActive(true);
			
			PlayerPrefs.SetInt("LOW_HEALTH",1);
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				LowHealthAudio.SetActive(true);				
				LowHealthBeepAudio.SetActive(true);			
			}
		}
		else if(MaxCarHitValue - CarHitValue == 2){
			SmokeTrail1.SetActive(false);
			SmokeTrail2.SetActive(false);
			SmokeTrail3.SetActive(false);			
			SmokeTrail4.SetActive(true);
			SmokeTrail5.SetActive(false);
			
			PlayerPrefs.SetInt("LOW_HEALTH",0);
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				LowHealthAudio.SetActive(false);				
				LowHealthBeepAudio.SetActive(false);
			}
		}
		else if(MaxCarHitValue - CarHitValue == 3){
			SmokeTrail1.SetActive(false);
			SmokeTrail2.SetActive(false);
			SmokeTrail3.SetActive(true);			
			SmokeTrail4.SetActive(false);
			SmokeTrail5.SetActive(false);
			
			PlayerPrefs.SetInt("LOW_HEALTH",0);
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				LowHealthAudio.SetActive(false);				
				LowHealthBeepAudio.SetActive(false);
			}
		}
		else if(MaxCarHitValue - CarHitValue == 4){
			SmokeTrail1.SetActive(false);
			SmokeTrail2.SetActive(true);
			SmokeTrail3.SetActive(false);			
			SmokeTrail4.SetActive(false);
			SmokeTrail5.SetActive(false);
			
			PlayerPrefs.SetInt("LOW_HEALTH",0);
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				LowHealthAudio.SetActive(false);				
				LowHealthBeepAudio.SetActive(false);
			}
		}
		else if(MaxCarHitValue - CarHitValue >= 5){
			SmokeTrail1.SetActive(false);
			SmokeTrail2.SetActive(false);
			SmokeTrail3.SetActive(false);			
			SmokeTrail4.SetActive(false);
			SmokeTrail5.SetActive(false);
			
			PlayerPrefs.SetInt("LOW_HEALTH",0);
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				LowHealthAudio.SetActive(false);				
				LowHealthBeepAudio.SetActive(false);
			}
		}
		
		
		
		// For 1.5 s after a crash (until LerpFalse), torque is added every frame in the direction
		// picked by CrashSpin, so the car keeps spinning.
		if(LerpCar){			
			// Cases 1 and 2 spin about Y with ±100 torque, cases 3 and 4 with ∓120.
			if(CrashSpin == 1){
				rigidbody.AddTorque(0,100,0);				
			}
			else if(CrashSpin == 2){
				rigidbody.AddTorque(0,-100,0);
			}
			else if(CrashSpin == 3){
				
				rigidbody.AddTorque(0,-120,0);
			}
			else if(CrashSpin == 4){
							
				rigidbody.AddTorque(0,120,0);
			}
		}
	}
	
	/// <summary>
	/// Each Disable…Pickup method is invoked after a delay from OnCollisionEnter to switch off the
	/// sound object that the pickup switched on.
	/// </summary>
	void DisableFuelPickup(){
		FuelPickupSound.active = false;
	}
	
	void DisableFuelPickup2(){
		FuelPickupSound2.active = false;
	}
	
	void DisableCashPickup(){
		CashPickupSound.active = false;
	}
	
	void DisableHealthPickup(){
		HealthPickupSound.active = false;
	}
	
	void DisableHealthPickup2(){
		HealthPickupSound2.active = false;
	}
	
	void DisableBoostPickup(){
		BoostPickupSound.active = false;
	}
	
	void DisableMotionPickup(){
		MotionPickupSound.active = false;
	}
	
	void DisableRevivePickup(){
		RevivePickupSound.active = false;
	}
	
	/// <summary>
	/// Runs 2 s after a motion pickup. It adds one to the stored slow-motion pickup count and
	/// clears SLOW_AUDIO_ONCE.
	/// </summary>
	void IncreaseSlowMotionPickup(){
		PlayerPrefs.SetInt("SLOW_PICKUP_NUMBERS",PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS",0) + 1);		
		PlayerPrefs.SetInt("SLOW_AUDIO_ONCE",0);
	}
	
	void IncreaseBoostPickup(){
		PlayerPrefs.SetInt("BOOST_PICKUP_NUMBERS",PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS",0) + 1);
		PlayerPrefs.SetInt("BOOST_AUDIO_ONCE",0);
	}
	
	/// <summary>
	/// On every physics step the car stays touching an opponent, both hit effects spawn at the
	/// first contact point, with their up axis along the contact normal. They don't spawn while
	/// time is paused or while the start-up animation flag is set.
	/// </summary>
	void OnCollisionStay(Collision obj){
		if(obj.collider.gameObject.tag == "Opponent"){
			if(Time.timeScale != 0){
				if(PlayerPrefs.GetInt("Playing_Start_Up_Animation",0) == 0){
					ContactPoint contact = obj.contacts[0];
       				Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
					Vector3 position = contact.point;
				
     
           			Instantiate(CarHitEffect, position, rotation);
					Instantiate(CarHitEffect2, position, rotation);
				}
			}
		}
	}
	
	void OnCollisionEnter(Collision obj){
		
		if(obj.collider.gameObject.tag == "Opponent"){
			if(PlayerPrefs.GetInt("Playing_Start_Up_Animation",0) == 0){
				// No damage is taken while MOTION_BLUR is non-zero or in the level named
				// Level_Tutorial.
				if(PlayerPrefs.GetInt("MOTION_BLUR",0) == 0 && Application.loadedLevelName !="Level_Tutorial"){				
					if(CarHitValue < MaxCarHitValue)
						CarHitValue ++;				
					// The bar drops one step per counted hit even when CarHitValue is already at
					// its maximum.
					HealthBarImg.fillAmount -=  ((1.0f/(MaxCarHitValue))*1);
				}
				
				// In the outer lanes (-1 and 1), Random.Range(1,3) returns 1 or 2 and plays
				// FirstHitSound2 or FirstHitSound3; the middle lane always plays FirstHitSound.
				switch(PCAI.CarLane){
					case -1:{ 
						if(PlayerPrefs.GetInt("SOUND",0) == 1){
						switch(Random.Range(1,3)){
							case 1:{
								PlayClipAt(FirstHitSound2,MainCamera.position,.75f);
							}break;
							
							case 2:{
								PlayClipAt(FirstHitSound3,MainCamera.position,1);
							}break;
						}
						}
					}break;
					
					case 0:{
						if(PlayerPrefs.GetInt("SOUND",0) == 1)
							PlayClipAt(FirstHitSound,MainCamera.position,1);
					}break;
					
					case 1:{
						if(PlayerPrefs.GetInt("SOUND",0) == 1){
						switch(Random.Range(1,3)){
							case 1:{
								PlayClipAt(FirstHitSound2,MainCamera.position,.75f);
							}break;
							
							case 2:{
								PlayClipAt(FirstHitSound3,MainCamera.position,1);
							}break;
						}
						}
					}break;
				}
				
				SCS.shake = .6f;
				
				// The crash needs full damage, no revive screen showing, and once still false.
				if(CarHitValue >= MaxCarHitValue && !GMCS.Revive_Screen && !once){
					once = true;
					print ("crash now");
				
				
					ParentFollower.enabled = false;
					rigidbody.isKinematic = false;
					rigidbody.AddForce(transform.forward * 200000);
					rigidbody.AddTorque(100,2000,100);
				
				
					CrashCamera.SetActive(true);
					
					CarSkidMarks.active = true;
					
					if(PlayerPrefs.GetInt("SOUND",0) == 1){
						PlayClipAt(CarSkidSound,MainCamera.position,.2f);
						PlayClipAt(CarSkidSound2,MainCamera.position,.2f);
					}
					
					
			
					// DontRequireReceiver keeps SendMessage from raising an error if the opponent
					// has no OnPlayerCrash method.
					obj.collider.gameObject.SendMessage("OnPlayerCrash",SendMessageOptions.DontRequireReceiver);
				
					
					PlayerPrefs.SetString("LEVEL_FAILED_REASON","Destroyed");
					LerpCar = true;
					// Random.Range(1,5) returns 1–4, so CrashSpin always gets a non-zero spin
					// case.
					switch(Random.Range(1,5)){
						case 1:{
							CrashSpin = 1;
						}break;
					
						case 2:{
							CrashSpin = 2;
						}break;
					
						case 3:{
							CrashSpin = 3;
						}break;
					
						case 4:{
							CrashSpin = 4;
						}break;
					}
					// The spin stops at 1.5 s; at 3 s the body sleeps and the revive objects show.
					Invoke("LerpFalse",1.5f);
					Invoke("StopRigidBody",3);
				
					GetComponentInChildren<AnimationController>().DeathAnimation();
				
				}
				else if(CarHitValue < MaxCarHitValue){
					obj.collider.gameObject.SendMessage("OnPlayerHit",SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		
		else if(obj.collider.gameObject.tag == "FuelPickUp"){
			// Fuel sets PFMCS.REFILL at once. Each of its two sound objects is switched off by its
			// own timed Invoke.
			Destroy(obj.collider.gameObject,.01f);  
			PFMCS.REFILL = true;
			
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				FuelPickupSound.active = true;
				Invoke("DisableFuelPickup",1.2f);
			}
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				FuelPickupSound2.active = true;
				Invoke("DisableFuelPickup2",1.6f);
			}
		}
		
		else if(obj.collider.gameObject.tag == "CashPickUp"){
			// Cash adds 10 to CURRENT_CASH, sets the pickup's TranslationSpeedY to 2 and destroys
			// the pickup 1 s later.
			PlayerPrefs.SetInt("CURRENT_CASH",PlayerPrefs.GetInt("CURRENT_CASH",0) + 10);
			obj.collider.gameObject.GetComponent<translatee>().TranslationSpeedY = 2;
			Destroy(obj.collider.gameObject,1);
			
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				CashPickupSound.active = true;
				Invoke("DisableCashPickup",.12f);
			}
		}
		
		else if(obj.collider.gameObject.tag == "HealthPickUp"){
			Destroy(obj.collider.gameObject,.01f);
			print ("Health PickUp");
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				HealthPickupSound.active = true;
				Invoke("DisableHealthPickup",1.66f);
			}
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				HealthPickupSound2.active = true;
				Invoke("DisableHealthPickup2",1.6f);
			}
				
			
			// If the bar is below 1 minus one step, it gains a step and one hit is removed;
			// otherwise it is filled and hits reset. For example, at Max 10, fill 0.7 becomes 0.8
			// and 3 hits become 2, while fill 0.95 becomes 1 and hits become 0.
			if(HealthBarImg.fillAmount < 1 - ((1.0f/(MaxCarHitValue))*1)){
				HealthBarImg.fillAmount += ((1.0f/(MaxCarHitValue))*1);
				CarHitValue --;
			}	
			else if(HealthBarImg.fillAmount >= 1 - ((1.0f/(MaxCarHitValue))*1)){
				HealthBarImg.fillAmount = 1;
				CarHitValue = 0;	
			}
		}
		
		else if(obj.collider.gameObject.tag == "BoostPickUp"){
			Destroy(obj.collider.gameObject,.01f);
			print ("Boost PickUp");
			
			// The +1 marker shows now, and the stored boost count rises 2 s later in
			// IncreaseBoostPickup.
			BoostPlus1Obj.SetActive(true);
			Invoke("IncreaseBoostPickup",2.0f);
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				BoostPickupSound.active = true;
				Invoke("DisableBoostPickup",2);
			}
		}
		
		else if(obj.collider.gameObject.tag == "MotionPickUp"){
			Destroy(obj.collider.gameObject,.01f);
			print ("Motion PickUp");
			
			MotionPlus1Obj.SetActive(true);
			Invoke("IncreaseSlowMotionPickup",2.0f);
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				MotionPickupSound.active = true;
				Invoke("DisableMotionPickup",2);
			}
		}
		
		else if(obj.collider.gameObject.tag == "RevivePickUp"){
			Destroy(obj.collider.gameObject,.01f);
			print ("Revive PickUp");
			
			// The revive count rises at once, unlike the boost and motion counts, which are
			// delayed.
			PlayerPrefs.SetInt("REVIVE_PICKUP_NUMBERS",PlayerPrefs.GetInt("REVIVE_PICKUP_NUMBERS",0) + 1);
			
			
			if(PlayerPrefs.GetInt("SOUND",0) == 1){
				RevivePickupSound.active = true;
				Invoke("DisableRevivePickup",2);
			}
		}
	}
	
	
	/// <summary>
	/// Plays a clip from a temporary object at pos with pitch 1.1, the given volume and panLevel 0.
	/// The object is destroyed 0.1 s after the clip's length.
	/// </summary>
	AudioSource PlayClipAt(AudioClip clip, Vector3 pos,float vol){
        GameObject tempGO = new GameObject("TempAudio"); // create the temp object
        tempGO.transform.position = pos; // set its position
        AudioSource aSource = tempGO.AddComponent<AudioSource>(); // add an audio source
        aSource.clip = clip; // define the clip
		aSource.pitch = 1.1f;
		aSource.volume = vol;
		aSource.rolloffMode = AudioRolloffMode.Linear;
		aSource.panLevel = 0;
		aSource.spread = 0;
		aSource.maxDistance = 15000;
        aSource.Play(); // start the sound
        Destroy(tempGO, clip.length + .1f); // destroy object after clip duration+
		
		return aSource;
    }
	
	void LerpFalse(){
		LerpCar = false;
		
	}
	
	/// <summary>
	/// Invoked 3 s after the crash to sleep the body and show the revive objects.
	/// </summary>
	void StopRigidBody(){
		rigidbody.Sleep();
		
		GMCS.ShowReviveObjects();
	}
	
	void RevivedNowFalse(){
		PlayerPrefs.SetInt("REVIVED_NOW",0);
	}
	
	public void DisableCrashCamera(){
		CrashCamera.SetActive(false);
	}
	
	string Status = "no value";
	void OnGUIs(){
		GUI.Label(new Rect(Screen.width*.25f,Screen.height * .2f,200,40),"CDCS :" + Status);
	}
	
	/// <summary>
	/// Undoes the crash: clears once, re-enables the follower, makes the body kinematic again,
	/// fills the bar and plays the run animation.
	/// </summary>
	public void OnRevive(){
		Status = "CD OnRevive";
		
		once = false;
		
		ParentFollower.enabled = true;
		rigidbody.isKinematic = true;
		HealthBarImg.fillAmount = 1;
		gameObject.GetComponentInChildren<AnimationController>().RunAnimation();
		
		Invoke("DisableCrashCamera",.1f);
		
		
		PlayerPrefs.SetString("LEVEL_FAILED_REASON","No Reason");
		
		// The opponents restore themselves once while REVIVED_NOW is 1.
		PlayerPrefs.SetInt("REVIVED_NOW",1);
		Invoke("RevivedNowFalse",.1f);
								
		CarHitValue = 0;
		
		CarSkidMarks.SetActive(false);
		
		// Lane -1 returns the car to 4.7 left of the captured position, lane 0 to the position
		// itself and lane 1 to 4.7 right. Any other lane value leaves the position unchanged, but
		// the rotation is always restored.
		if(PCAI.CarLane == -1){
			transform.localPosition = OrignalPosition  + new Vector3(-4.7f,0,0);
			
		}
		else if(PCAI.CarLane == 0){
			transform.localPosition = OrignalPosition  + new Vector3(0,0,0);
			
		}
		else if(PCAI.CarLane == 1){
			transform.localPosition = OrignalPosition  + new Vector3(4.7f,0,0);
			
		}
			
		transform.localEulerAngles = OrignalRotation;
	}
}
