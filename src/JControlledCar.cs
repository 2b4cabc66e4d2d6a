/*
 * Empty component, listed in the Add Component menu, with no behaviour.
 */
using UnityEngine;
using System.Collections;
 
 
public class JControlledCar : JCar {
 
	GUITexture timeBox;
 
    GUIText speedDisplay;
 
	GameObject passenger1_Parking;
 
	GameObject char1out;
 
	public bool automatic;
 
 	GameObject public_Script;
    bool isaccelarate;
    bool isbrake;
    /// <summary>
    /// Set true at the pick-up and back to false when the passenger wait ends.
    /// </summary>
    public static bool canLookAt = false;
    float steeringangle;
    bool isreverse;
    public static GameObject HelpPop;
	public static GameObject instructions;
public static GameObject pickpopup;
    public static bool levelfail;
    public static bool levelcomplete;
    Vector3 pausePos = new Vector3(0.21f,0.3f,1f);
    string Gearvalue;
	public static int camview;
 
    bool ispark;
 
    /// <summary>
    /// Automatic gearbox thresholds. Above shiftUpRPM while throttle is positive it shifts up.
    /// Below shiftDownRPM in a gear above 1 it shifts down.
    /// </summary>
    public float shiftDownRPM = 1500;
    public float shiftUpRPM = 2700;
    GameObject driver;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public static float timeseconds;
		public static int currentlevel;
GameObject light1;
	GameObject backfire;
	GameObject dest1;
	GameObject frontwheel;
	GameObject backwheel;
	GameObject bus1obj;
	GameObject bus2obj;
	GameObject bus3obj;
	GameObject bus4obj;
    /// <summary>
    /// Reference layout size for GuiTextureSizer. Sizes given against 1280x720 are scaled to the
    /// current screen.
    /// </summary>
    float buildTexPageWidth=1280f;
    float buildTexPageHeight=720f;
   GUITexture damage;
	public static bool passcamera;
	public static bool dest1move;
	bool fronthit;
	bool backhit;
	public static bool destinaion1;
	public static bool lvlcomplete;
	public static bool disableLoadDrag;
	public static bool ispaused;
	public static bool gamepause;
	bool started;
	bool obsOnTruck;

	Camera rearcamera;
	GameObject char2;

	GUITexture camborder;

	/// <summary>
	/// Health starts at 90. Hit and sideobject collisions take 30 each, obstacle and character1
	/// collisions set it to 0, and 0 or less fails the level.
	/// </summary>
	int damagecount=90;

	GUITexture pausebg;

	public GUIStyle pauseStyle;

	GUITexture pausesymbol;

 Texture2D camsymbol;
 Texture2D crotate;
 Texture2D acrotate;

	public Texture2D startBtn;
	GUIStyle startBtnStyle;
	Texture2D startBtnTex;

	GUITexture skip;
	public static bool isskip;
	public AudioClip dashAC;
	GUIText _Timer;
	GUIText health;
	GameObject camObj;
	GameObject arow;
	bool showStart;
	GameObject siren;
	 GameObject dest;
	void Awake(){
		siren=GameObject.Find("ambsiren");
		siren.audio.Stop();
		timeBox = (GameObject.Find("timebox")).guiTexture;
		timeBox.pixelInset = new Rect(0,0,Screen.width/5.5f,Screen.width/14);
		speedDisplay =(GameObject.Find("speedTxt")).guiText;
		passenger1_Parking =(GameObject.Find("passenger1_parking"));
		char1out = GameObject.Find("charecter1Out");
		char1out.SetActive(true);
		arow=GameObject.Find("Arrow");
	camObj=GameObject.Find("Main Camera");
		ispaused=false;
		_Timer = GameObject.Find("_timer").guiText;
		_Timer.fontSize = Screen.width/40;
		isskip=false;
		skip = (GameObject.Find("skip")).guiTexture;
		// The skip texture covers the whole screen, so any tap lands on it while it is active.
		skip.guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		camborder= (GameObject.Find("cameraborder")).guiTexture;
		camborder.guiTexture.texture=Resources.Load("frame") as Texture2D;
		camborder.gameObject.SetActive(false);
		rearcamera=GameObject.Find("Rearcamera").camera;
		rearcamera.gameObject.SetActive(false);
		isreverse=false;
		backfire=GameObject.Find("BackFire");
		// Starts outside the 1–2 range that the OnGUI camera button cycles through, so the first
		// press gives view 1.
		camview=5;
		pausesymbol= (GameObject.Find("pause")).guiTexture;
		pausesymbol.pixelInset = new Rect(0,0,Screen.width/18,Screen.width/18);
		pausebg=(GameObject.Find("pausescreen")).guiTexture;
		pausebg.pixelInset = new Rect(Screen.width/20,-Screen.width/7,Screen.width/1.75f,(Screen.width/3));
		pausebg.gameObject.SetActive(false);
		ispark=false;
			disableLoadDrag = false;
			
		// HelpPop and instructions are assigned only on level 1. MovementControl touches HelpPop
		// only under the same level 1 check.
		if(currentlevel==1)
		  {
				HelpPop=GameObject.Find("helpPop");
			
					HelpPop.guiTexture.pixelInset = new Rect(0,0,Screen.width/1.6f,Screen.width/4.75f);
				      
			
			iTween.MoveTo(HelpPop.gameObject,iTween.Hash("y",0.35f,"time",0.5,"delay",0.1,"easetype","easeOutQuint"));
		
					instructions =GameObject.Find("instructions");
				instructions.guiTexture.pixelInset=new Rect(0,0,Screen.width/1.6f,Screen.width/4);
		   }
		
		
		pickpopup =GameObject.Find("pickuppopup");
				pickpopup.guiTexture.pixelInset=new Rect(0,0,Screen.width/1.25f,Screen.height/3.15f);
		 startBtnTex= Resources.Load("startBtn") as Texture2D;
		 light1=GameObject.Find("buslights");
		levelcomplete=false;
		lvlcomplete=false;
		dest=GameObject.Find("Destination8");
 	camsymbol=Resources.Load("camera") as Texture2D;
		crotate=Resources.Load("rotatenight") as Texture2D;
		acrotate=Resources.Load("rotate1night") as Texture2D;
		pausesymbol.guiTexture.texture=Resources.Load("pause1") as Texture2D;
	
		bus1obj=GameObject.Find("bus1trig");
		bus2obj=GameObject.Find("bus2trig");
		bus3obj=GameObject.Find("bus3trig");
		bus4obj=GameObject.Find("bus4trig");
		
		dest1move=false;
		

		
		damage=(GameObject.Find("damagebar")).guiTexture;
		damage.guiTexture.texture=Resources.Load("d1") as Texture2D;
		damage.guiTexture.pixelInset=new Rect(0,Screen.height/1.175f,Screen.width/6.5f,Screen.height/15);
		// Both flags true arm the pick-up. Update clears pickUp1 at the pick-up, and the drop-off
		// needs pickUp1 false with drop1 still true.
		globalVar.pickUp1=true;
		globalVar.drop1=true;
		
	}
 
    void Update() {
		checkdestinations();
	
        if (Input.GetKeyDown("page up")) {
            ShiftUp();
        }
 
        if (Input.GetKeyDown("page down")) {
            ShiftDown();
        }
        if (Input.GetKeyDown("g")) {
            automatic = !automatic;
        }
        if (Input.GetKeyDown("t")) {
            // Cycles the drive layout Front → All → Back → Front. It then zeroes motor and brake
            // torque on every wheel before the next HandleMotor call.
            switch (wheelDrive) {
            case JWheelType.Front:
                wheelDrive = JWheelType.All;
                break;
            case JWheelType.Back:
                wheelDrive = JWheelType.Front;
                break;
            case JWheelType.All:
                wheelDrive = JWheelType.Back;
                break;
            }
            foreach (WheelData data in wheels) {
                WheelCollider col = data.col;
                col.motorTorque = 0;
                col.brakeTorque = 0;
            }
        }
		// Looked up every frame. The public static drivepos gives other scripts the driver seat
		// position.
		driver=GameObject.Find("Driverposition");
		drivepos=driver.transform.position;
		// Levels 3, 7 and 10 switch the lights on and reload the night icon textures every frame.
		// Every other level switches the lights off.
		if(currentlevel == 3 || currentlevel == 7 || currentlevel == 10)
		{
			camsymbol=Resources.Load("camera") as Texture2D;
			crotate=Resources.Load("rotatenight") as Texture2D;
			acrotate=Resources.Load("rotate1night") as Texture2D;
			pausesymbol.guiTexture.texture=Resources.Load("pause1") as Texture2D;
		
			light1.gameObject.SetActive(true);
		}
		else
		{
			light1.gameObject.SetActive(false);
		}
		// Input comes from static fields of other scripts and is reread every frame, so this class
		// keeps no input state of its own.
		isaccelarate=multitouch.accelG;
		isbrake=multitouch.deAccelG;
		steeringangle=steerworking.wheelAngle;
		isreverse=changetexture.swipegear;
		ispark=changetexture.park;
		timeseconds=-newsmoothfollow.roundedRestSeconds;
		// acel starts from 0 every frame, so with neither pedal pressed the motor gets no
		// throttle.
		float steering =0;
		float acel = 0;
		if(camview==2)
		{
			rearcamera.gameObject.SetActive(false);
			camborder.gameObject.SetActive(false);
		}
		// With isreverse the throttle is +8, and the rear camera with its frame is shown unless
		// camview is 2 or the pause screen is up. Otherwise the rear view is hidden and the
		// throttle is -9.5 or -12.5, depending on changetexture.isright.
		if ( isaccelarate== true) {
				if(isreverse==true)
				{
					if(camview!=2 && pausebg.gameObject.activeInHierarchy==false)
					{
					camborder.gameObject.SetActive(true);
					camborder.guiTexture.pixelInset = new Rect(-Screen.width/30,0,Screen.width/3,(Screen.width/4.1f));
					rearcamera.gameObject.SetActive(true);
					}
					acel = 8;
					speedDisplay.text="Speed 1 "+acel.ToString();
				}
				else
				{
					rearcamera.gameObject.SetActive(false);
					camborder.gameObject.SetActive(false);
					if(changetexture.isright==true)
					{
						acel = -9.5f;
						speedDisplay.text="Speed 2 "+acel.ToString();
					}
					else
					{
						acel = -12.5f;
						speedDisplay.text="Speed 3 "+acel.ToString();
					}
				}
		}else if (isbrake == true) {
			if(acel >=0 ){
				Debug.Log("deaccelating accel"+acel);	
				acel = 0;
			}
			
		}
		
		
		// Clamping to ±100 and dividing by 150 limits steering to about ±0.667, with the sign
		// flipped. For example, 75 gives -0.5, and 200 gives -0.667.
		steering = -(Mathf.Clamp(steeringangle,-100f,100f) / 150);
 
        // Only the first matching rule runs, so there is at most one shift per frame. For example,
        // gear 1 with acel -12.5 shifts down, and gear 0 with acel 8 shifts up.
        if (automatic) {
            if (CurrentGear == 1 && acel < 0) {
                ShiftDown();
            } else if (CurrentGear == 0 && acel > 0) {
                ShiftUp();
            } else if (MotorRPM > shiftUpRPM && acel > 0) {
                ShiftUp();
			} else if (MotorRPM < shiftDownRPM && CurrentGear > 1) {
                ShiftDown();
            }
        }
 
        // In a frame where CurrentGear is 0 the sign is flipped, so -12.5 reaches HandleMotor as
        // 12.5 and 8 as -8.
        if (automatic && CurrentGear == 0) {
            acel = -acel;
        }
		
		HandleMotor(steering,acel);
		// The brake branch above only cuts the throttle; the brake goes on every wheel here, after
		// the gearbox rules, which would turn any braking acel into drive.
		if(isaccelarate==false && isbrake==true)
		{
			foreach (WheelData data in wheels) {
				data.col.brakeTorque = maxBrake;
			}
		}
		
		// Runs every frame the button is held. Inside MovementControl, GetMouseButtonDown singles
		// out the first frame of a press.
		if (Input.GetMouseButton(0))
        {
            MovementControl(Input.mousePosition);
        }
		
		// The pick-up fires once, because pickUp1 is cleared at once. The popup fades in after a
		// 0.8 s delay, and waitforpassengers1 holds the vehicle for 4 seconds.
		if(frontcheck.isfront == "checkfront1" || backcheck.isback=="checkback1")
		{
			if(globalVar.pickUp1==true && globalVar.drop1==true)
			{
				iTween.FadeTo(pickpopup.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0.8f,"easetype","easeincubic"));
				globalVar.dropping=true;
				globalVar.pickUp1=false;
				
				
				StartCoroutine(waitforpassengers1(4));
				camObj.SendMessage("checkCam");
				canLookAt = true;
			}
		}
		
		// The drop-off needs pickUp1 already false, so it cannot come before the pick-up. Clearing
		// drop1 makes it fire once, and wait(3) then finishes the level.
		if(frontcheck.isfront == "checkfrontfinal" || backcheck.isback=="checkbackfinal")
		{
			if(globalVar.drop1 ==true && globalVar.pickUp1==false)
			{
				globalVar.dropping=true;
				camObj.SendMessage("checkCam");
					globalVar.drop1=false;
					rearcamera.gameObject.SetActive(false);
					camborder.gameObject.SetActive(false);
				arow.SetActive(false);
					
				
					StartCoroutine(wait(3f));
			}
		}
	    
		
		// && binds tighter than ||, so this means damage used up, or both timer parts at zero. The
		// test stays true every frame until the new scene loads, so LevelFail runs on each of
		// those frames.
		if(damagecount <= 0 || timerClass.timeRemaining <= 0 && timerClass.minuteRemaining <=0)
		 {
			timerClass.timerstop = true;
			camview=1;
			camborder.gameObject.SetActive(false);
			rearcamera.gameObject.SetActive(false);
			LevelFail();
		 }

			
		// The exact test works because damage only falls by 30 from 90 (90→60→30→0) or jumps
		// straight to 0.
		if(damagecount==60)
		{
			
				damage.guiTexture.texture=Resources.Load("d2") as Texture2D;
				
		}
			
		if(damagecount==30)
		{
			
			
				damage.guiTexture.texture=Resources.Load("d3") as Texture2D;
				
		}
			
		
    }
 
    /// <summary>
    /// The effect is placed at the collider of this vehicle that touched
    /// (contacts[0].thisCollider). Only obstacle, character1 and hit collisions show it. Sideobject
    /// collisions cost damage but only play the sound.
    /// </summary>
    void OnCollisionEnter(Collision col) {
		
			
						if(col.gameObject.tag=="obstacle" || col.gameObject.tag=="character1"){
							
				
							AudioSource.PlayClipAtPoint(dashAC, GameObject.FindWithTag("MainCamera").transform.position);
							backfire.transform.position =col.contacts[0].thisCollider.transform.position;
							backfire.gameObject.SetActive(true);
							damagecount=0;
				
						}
			if(col.gameObject.tag=="hit")
						{
							
							AudioSource.PlayClipAtPoint(dashAC, GameObject.FindWithTag("MainCamera").transform.position);
							backfire.transform.position = col.contacts[0].thisCollider.transform.position;
							backfire.gameObject.SetActive(true);
						  	damagecount -=30;
						   
						}
		
			if(col.gameObject.tag=="sideobject")
						{
							
							AudioSource.PlayClipAtPoint(dashAC, GameObject.FindWithTag("MainCamera").transform.position);
						  	damagecount -=30;
						   
						}
		
		  
 
    }
	
	/// <summary>
	/// Hides the effect only after hit or sideobject contacts. After an obstacle, damage is already
	/// 0 and Update fails the level.
	/// </summary>
	void OnCollisionExit(Collision colex){
		
		
		if(colex.gameObject.tag == "sideobject" || colex.gameObject.tag=="hit"){
		
			backfire.transform.position = Vector3.zero;
				backfire.gameObject.SetActive(false);
			
		}
		
	}
	
	/// <summary>
	/// Static, so other scripts can fail the level without holding a reference. It loads the fail
	/// scene by name.
	/// </summary>
	public static void LevelFail(){
		levelfail = true;
		print("levelFailed");
		Application.LoadLevel("LevelFailFinal");
		disableLoadDrag = false;
	}
	
	
	
/// <summary>
/// Triggers are matched by object name. fronthit and backhit are set here but never cleared in this
/// class.
/// </summary>
void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "front")
		{
			fronthit = true;
		}
		
		if(col.gameObject.name == "back")
		{
			backhit = true;
		}
		
		if(col.gameObject.name == "bus1trig")
		{
			StartCoroutine("noteDisable");
		
			// The note is enabled only on level 1, but noteDisable turns it off 3 seconds later on
			// any level.
			if(currentlevel==1){
				globalVar.helpNote.enabled = true;
			}
			
		}
		
		if(col.gameObject.name == "bus2trig")
		{
			StartCoroutine("note2Disable");
			globalVar.helpNote2.enabled = true;
		}
		
		
		// The bus3 and bus4 triggers deactivate their own objects, so each one reacts only once.
		if(col.gameObject.name == "bus3trig")
		{
			bus3obj.gameObject.SetActive(false);
		}
		
		if(col.gameObject.name == "bus4trig")
		{
			bus4obj.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Scales a size given against 1280x720 to the screen. For example, width 640 on a 1920-wide
	/// screen gives 1920 × 0.5 = 960.
	/// </summary>
	private void GuiTextureSizer(GUITexture guitextureName, int textureWidth, int textureHeight){
    	guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
    IEnumerator noteDisable(){
    yield return new WaitForSeconds(3f);
		globalVar.helpNote.enabled = false;
    }
    
   IEnumerator note2Disable(){
    yield return new WaitForSeconds(3f);
		globalVar.helpNote2.enabled = false;
    }

   /// <summary>
   /// Drag 1000 holds the vehicle in place while the controls are hidden, and drag 0.5 restores
   /// normal driving. WaitForSeconds uses scaled time, so pausing with timeScale 0 stretches the
   /// wait.
   /// </summary>
   IEnumerator waitforpassengers1(float sec){
		
		newsmoothfollow.showbtns = false;
		multitouch.controls.gameObject.SetActive(false);
		this.rigidbody.drag = 1000;
		yield return new WaitForSeconds(sec);
		globalVar.dropping=false;
		char1out.SetActive(false);
		canLookAt = false;
		GameObject.FindWithTag("MainCamera").SendMessage("SwitchCamera");
		
		multitouch.controls.gameObject.SetActive(true);
		this.rigidbody.drag = .5f;
 		newsmoothfollow.showbtns = true;
		iTween.FadeTo(pickpopup.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",0.8f,"easetype","easeincubic"));
		siren.audio.Play();
    }
	
	/// <summary>
	/// GameObject.Find returns only active objects, so destinaion1 is true only while an active
	/// object named destinationpoint1 exists.
	/// </summary>
	void checkdestinations()
	{
		if((GameObject.Find("destinationpoint1"))!=null)
		{
		   dest1=(GameObject.Find("destinationpoint1"));
		  destinaion1=true;
		}else
		{
			destinaion1=false;
		}
	}
	
	void MovementControl(Vector2 position)
        {
		
            // The pause icon stops the game by setting Time.timeScale to 0, mutes all audio
            // through AudioListener.volume and hides the HUD buttons.
            if ((pausesymbol.GetScreenRect().Contains(position)))
            {
               rearcamera.gameObject.SetActive(false);
camborder.gameObject.SetActive(false);
				pausebg.gameObject.SetActive(true);
                Time.timeScale = 0;
			
       				if (AudioListener.volume != 0)
        			{
            			AudioListener.volume = 0;
       				}
				newsmoothfollow.showbtns=false;
            }
		// The skip texture counts only while active, and it is deactivated after one use.
		if((skip.GetScreenRect().Contains(position))  && skip.gameObject.activeInHierarchy == true)
		{
			newsmoothfollow.SkipIt();
			skip.gameObject.SetActive(false);
		}
		 // On level 1 the first press anywhere hides the help popup and starts the timer.
		 if (currentlevel == 1 && Input.GetMouseButtonDown(0))
		  			{
		  				HelpPop.gameObject.SetActive(false);
						if(timerClass.timeStarted == false)
						{
								  timerClass.timeStarted = true;		
						}
                  
		  			}
		}
	
			/// <summary>
			/// Holds the vehicle with high drag, then marks the level complete after sec seconds.
			/// </summary>
			IEnumerator wait(float sec){
		  
		   this.rigidbody.drag = 1000;

		   yield return new WaitForSeconds(sec);
		GameObject.FindWithTag("MainCamera").SendMessage("SwitchCamera");
		levelcomplete = true;
		// Max keeps the stored unlock value from going down when an earlier level is replayed.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, Mathf.Max(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked), currentlevel));
// Level 10 loads the win scene, and every other level loads the level-complete scene.
if (currentlevel!=10)
		{
		    Application.LoadLevel("LevelcompleteFinal");
			}
			else if (currentlevel==10)
			{
	    		Application.LoadLevel("GameWinFinal");
			}
		}
 
    /// <summary>
    /// OnGUI can run several times per frame. Zero padding makes each texture fill its button
    /// rectangle.
    /// </summary>
    void OnGUI() {
		
		GUIStyle buttonStyle = new GUIStyle();
		buttonStyle.padding = new RectOffset(0,0,0,0);
		// The camera button cycles camview 1 → 2 → 1. It is hidden when the level is complete or
		// the pause screen is shown.
		if(newsmoothfollow.showbtns && !levelcomplete && pausebg.gameObject.activeInHierarchy==false){
		if (GUI.Button(new Rect(Screen.width/1.15f,Screen.height/43,Screen.width/10,Screen.height/10),camsymbol,buttonStyle))
		{
			if(camview<2)
			{
				camview++;
			}else
			{
				camview=1;
				Debug.Log("in 1");
			}	
		}
		}
		
		// Each call with showbtns true turns the controls and physics back on. The level-complete
		// check after it then turns the controls off again, so completion wins.
		if(newsmoothfollow.showbtns)
		{
			multitouch.controls.SetActive(true);
			this.rigidbody.isKinematic=false;
		 
			disableLoadDrag=true;
			showStart=false;
			    started=true;
		}
		if(levelcomplete || lvlcomplete)
		{
			multitouch.controls.SetActive(false);
		}
		// RepeatButton returns true on every call while it is held, so the view angle changes by 2
		// on each call.
		if(camview==3)
		{
		   if(levelcomplete==false || lvlcomplete)
		   {
		if(newsmoothfollow.showbtns && pausebg.gameObject.activeInHierarchy==false)
		{
		
			if (GUI.RepeatButton(new Rect(Screen.width/5,Screen.width/50,Screen.width/20,Screen.width/20),crotate,buttonStyle))
		{
			newsmoothfollow.angle += 2;
			}
			if (GUI.RepeatButton(new Rect(Screen.width/8,Screen.width/50,Screen.width/20,Screen.width/20),acrotate,buttonStyle))
		{
			newsmoothfollow.angle -= 2;
			}
			
		
		
		}
		   }
	}
		
    }
 
}
