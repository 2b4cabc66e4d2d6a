/*
 * Runs the in-level camera and the level timer. Awake places the passenger, pickup point and
 * destination from per-level arrays, spawns the chosen vehicle prefab at that level's start pose
 * and starts a two-second intro during which Update eases the camera toward an intro anchor. When
 * the intro ends, wait1 sets JControlledCar.camview to 1 and calls SkipIt, which restarts the
 * timer and sets showbtns so OnGUI draws the clock. After that, Update either trails the target
 * through Cam (camview 1) or parents the camera to a driver anchor and shows a full-screen driver
 * overlay (camview 2).
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class newsmoothfollow : MonoBehaviour 
{
	public static int totalLoadCount;
	public Transform Player1;
	public Vector3 relCameraPos;
	private float relCameraPosMag;
	private Vector3 newPos;
	private int camviewvalue;
	private Vector3 camview1;
	private Vector3 driverposition;
	private Quaternion driverot;

	/// <summary>
	/// Follow offset used by Cam: 22 units from the target on the horizontal plane and 7 units
	/// above it.
	/// </summary>
	private float distance = 22.0f;
	private float height = 7.0f;
	/// <summary>
	/// These rates are multiplied by deltaTime, so at 60 fps a rotation damping of 3 closes about
	/// 5% of the remaining angle each frame.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	public  static bool isnotReset  = true;

	
	private GameObject truck;
	
	
	private string selectedtruck;
	private GameObject playerpos;

	public string[] loads;

	public static bool showbtns;
	public static GameObject driver1;
	private GameObject intropos;
	
	private GameObject camAnimpose1;
	private Vector3 cam1AnimPos;
	
	private GameObject intro;
	private GameObject cam1;
	private GameObject cam2;
	private GameObject drivertex;
	/// <summary>
	/// Subtracted from the target's yaw in Cam to choose which side the camera sits on; Awake sets
	/// it to 180.
	/// </summary>
	public static float angle=176;

	private bool isintro;

	public GameObject[] playerPoses;
	
	public static int levelNum;
	public int numberOfPassingersToLoad;
	
	public GameObject[] pickUpPointsPoint1;
	public GameObject[] pickUpPassinger1;
	
	public GameObject[] dropingPointsPlyer1;
	
	public GameObject passinger1;
	
	public GameObject pickUpPoint1;
		
	public GameObject destination1;
	
//for timer
	public static float startTime;
	
	//GUI object
	public static float restSeconds;
	public static int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	
	/// <summary>
	/// Nothing in the class assigns this private field, so it stays 0 and restSeconds in OnGUI
	/// becomes minus the elapsed time.
	/// </summary>
	int countDownSeconds;

	private string text;
	
	private float waittime;
	
	private Font myFont;
	
	GUIStyle myStyle = new GUIStyle();
	
	private void Awake()
	{
		
		// Level 1 to 10 selects index levelcount minus 1 in all three arrays; any other value
		// leaves the three objects where they already are.
		if(MenuFinal.levelcount == 1)
		{
			passinger1.transform.position = pickUpPassinger1[0].transform.position;
			passinger1.transform.rotation = pickUpPassinger1[0].transform.rotation;

			pickUpPoint1.transform.position = pickUpPointsPoint1[0].transform.position;
			pickUpPoint1.transform.rotation = pickUpPointsPoint1[0].transform.rotation;
			
			destination1.transform.position = dropingPointsPlyer1[0].transform.position;
			destination1.transform.rotation = dropingPointsPlyer1[0].transform.rotation;
		}

		else if(MenuFinal.levelcount == 2)
		{
			passinger1.transform.position = pickUpPassinger1[1].transform.position;
			passinger1.transform.rotation = pickUpPassinger1[1].transform.rotation;

			pickUpPoint1.transform.position = pickUpPointsPoint1[1].transform.position;
			pickUpPoint1.transform.rotation = pickUpPointsPoint1[1].transform.rotation;
			
			destination1.transform.position = dropingPointsPlyer1[1].transform.position;
			destination1.transform.rotation = dropingPointsPlyer1[1].transform.rotation;
			
		}

		else if(MenuFinal.levelcount == 3)
		{
			passinger1.transform.position = pickUpPassinger1[2].transform.position;
			passinger1.transform.rotation = pickUpPassinger1[2].transform.rotation;

			pickUpPoint1.transform.position = pickUpPointsPoint1[2].transform.position;
			pickUpPoint1.transform.rotation = pickUpPointsPoint1[2].transform.rotation;
			
			destination1.transform.position = dropingPointsPlyer1[2].transform.position;
			destination1.transform.rotation = dropingPointsPlyer1[2].transform.rotation;
			
		}

		else if(MenuFinal.levelcount == 4)
		{
			passinger1.transform.position = pickUpPassinger1[3].transform.position;
			passinger1.transform.rotation = pickUpPassinger1[3].transform.rotation;

			pickUpPoint1.transform.position = pickUpPointsPoint1[3].transform.position;
			pickUpPoint1.transform.rotation = pickUpPointsPoint1[3].transform.rotation;
			
			destination1.transform.position = dropingPointsPlyer1[3].transform.position;
			destination1.transform.rotation = dropingPointsPlyer1[3].transform.rotation;
			
		}

		else if(MenuFinal.levelcount == 5)
		{
			passinger1.transform.position = pickUpPassinger1[4].transform.position;
			passinger1.transform.rotation = pickUpPassinger1[4].transform.rotation;

			pickUpPoint1.transform.position = pickUpPointsPoint1[4].transform.position;
			pickUpPoint1.transform.rotation = pickUpPointsPoint1[4].transform.rotation;
			
			destination1.transform.position = dropingPointsPlyer1[4].transform.position;
			destination1.transform.rotation = dropingPointsPlyer1[4].transform.rotation;
			

		}

		else if(MenuFinal.levelcount == 6)
		{
			passinger1.transform.position = pickUpPassinger1[5].transform.position;
			passinger1.transform.rotation = pickUpPassinger1[5].transform.rotation;

			pickUpPoint1.transform.position = pickUpPointsPoint1[5].transform.position;
			pickUpPoint1.transform.rotation = pickUpPointsPoint1[5].transform.rotation;
			
			destination1.transform.position = dropingPointsPlyer1[5].transform.position;
			destination1.transform.rotation = dropingPointsPlyer1[5].transform.rotation;
			
		}

		else if(MenuFinal.levelcount == 7)
		{
			
			passinger1.transform.position = pickUpPassinger1[6].transform.position;
			passinger1.transform.rotation = pickUpPassinger1[6].transform.rotation;
			
			pickUpPoint1.transform.position = pickUpPointsPoint1[6].transform.position;
			pickUpPoint1.transform.rotation = pickUpPointsPoint1[6].transform.rotation;

			destination1.transform.position = dropingPointsPlyer1[6].transform.position;
			destination1.transform.rotation = dropingPointsPlyer1[6].transform.rotation;	
		}

		else if(MenuFinal.levelcount == 8)
		{
			passinger1.transform.position = pickUpPassinger1[7].transform.position;
			passinger1.transform.rotation = pickUpPassinger1[7].transform.rotation;
			
			pickUpPoint1.transform.position = pickUpPointsPoint1[7].transform.position;
			pickUpPoint1.transform.rotation = pickUpPointsPoint1[7].transform.rotation;

			destination1.transform.position = dropingPointsPlyer1[7].transform.position;
			destination1.transform.rotation = dropingPointsPlyer1[7].transform.rotation;
			
		}

		else if(MenuFinal.levelcount == 9)
		{
			passinger1.transform.position = pickUpPassinger1[8].transform.position;
			passinger1.transform.rotation = pickUpPassinger1[8].transform.rotation;
			
			pickUpPoint1.transform.position = pickUpPointsPoint1[8].transform.position;
			pickUpPoint1.transform.rotation = pickUpPointsPoint1[8].transform.rotation;

			destination1.transform.position = dropingPointsPlyer1[8].transform.position;
			destination1.transform.rotation = dropingPointsPlyer1[8].transform.rotation;
			
		}

		else if(MenuFinal.levelcount == 10)
		{
			passinger1.transform.position = pickUpPassinger1[9].transform.position;
			passinger1.transform.rotation = pickUpPassinger1[9].transform.rotation;
			
			pickUpPoint1.transform.position = pickUpPointsPoint1[9].transform.position;
			pickUpPoint1.transform.rotation = pickUpPointsPoint1[9].transform.rotation;

			destination1.transform.position = dropingPointsPlyer1[9].transform.position;
			destination1.transform.rotation = dropingPointsPlyer1[9].transform.rotation;
			
		}

		

		showbtns =false;
			
		intropos = GameObject.Find("Introcam");

		// The intro coroutine starts here, so isintro is already true when Update first runs.
		StartCoroutine(wait1(2f));


		// A levelcount of 0 gives index -1 and throws, as does any value beyond the array's
		// length.
		playerpos = playerPoses[MenuFinal.levelcount-1];

		//	object creation for the player prefab
		
		selectedtruck = MenuFinal.selectedbike;
		
		// A null selection falls back to the "amb1" prefab.
		if( selectedtruck == null)
		{
			selectedtruck ="amb1";
		}
		
		// The prefab is loaded from Resources by name, and the cast with as yields null if the
		// loaded asset is not a GameObject.
		truck = Instantiate(Resources.Load(selectedtruck) )as GameObject;
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;

			
			// The follow target is found by the name "truck", not taken from the spawned instance,
			// so an object with exactly that name must already exist when Awake runs.
			Player1 = GameObject.Find("truck").transform;

		
		this.transform.LookAt(Player1.transform);

		myFont = Resources.Load("ALLSTAR4_2")as Font;


		driver1 = GameObject.Find("Driverposition1");

		angle = 180;

		if(JControlledCar.currentlevel== 1)
		{
		// The help fades run only when JControlledCar.currentlevel is 1.
		StartCoroutine(waitToRemoveHelp() );
		}



		intro =GameObject.Find("Introcam");
		cam1 = GameObject.Find("Camview2pos");
		cam2 = GameObject.Find("Driverposition");

		drivertex = GameObject.Find("driver");
		// The overlay is sized to the full screen and then hidden until Update switches to camview
		// 2.
		drivertex.guiTexture.pixelInset = new Rect(0,0,Screen.width, Screen.height);
		drivertex.gameObject.SetActive(false);
	
	}



	void Start()
	{
		camAnimpose1 = GameObject.Find("cam1");


	}

	IEnumerator waitToRemoveHelp()
	{
		yield return new WaitForSeconds(2);
		// Both tweens of a pair start together after the 2-second wait, so the popup fades in from
		// about 3 to 4 seconds and out from about 7 to 8 seconds after Awake.
		iTween.FadeTo(JControlledCar.HelpPop.gameObject,iTween.Hash("alpha",1, "time", 1, "delay",1, "easetype", "easeincubic"));
		iTween.FadeTo(JControlledCar.HelpPop.gameObject,iTween.Hash("alpha",0, "time", 1, "delay",5, "easetype", "easeincubic"));
		
		
		iTween.FadeTo(JControlledCar.instructions.gameObject,iTween.Hash("alpha",1, "time", 1, "delay",1, "easetype", "easeincubic"));
		iTween.FadeTo(JControlledCar.instructions.gameObject,iTween.Hash("alpha",0, "time", 1, "delay",5, "easetype", "easeincubic"));
	}

	IEnumerator wait1 (float sec)
	{
		isintro = true;
		
		yield return new WaitForSeconds(sec); 
		
		isintro = false;
		

		// This hands the camera over to the follow branch in Update.
		JControlledCar.camview =1;	
		SkipIt();

	}

	/// <summary>
	/// Static, so other scripts can end the intro as well; it restarts the clock from now and shows
	/// the timer.
	/// </summary>
	public static void SkipIt()
	{
		ResetTimer();
		
		showbtns =true;
		
		JControlledCar.isskip = false;
		
		
	}

	public void checkCam()
	{
		// The follow math in Cam now trails the "cam1" object instead, with a narrow 15-degree
		// field of view; SwitchCamera restores the truck and 50 degrees.
		Player1 = camAnimpose1.transform;	   
		camera.fieldOfView = 15;
		
	}
	
	public void SwitchCamera()
	{
		Player1 = GameObject.Find("truck").transform;
		camera.fieldOfView = 50;
	}

	 
	void Update ()
	{
		if(JControlledCar.camview==1)
		{
			
			 // Detaching first keeps the world-space placement in Cam from being offset by a
			 // driver anchor left over from camview 2.
			 transform.parent = null;
			Cam();

			drivertex.SetActive(false);
		}
		if(JControlledCar.camview==2)
		{
			transform.position = cam2.transform.position;
			// Parenting keeps the camera moving with the driver anchor between frames.
			transform.parent = cam2.transform;

			drivertex.SetActive(true);
		}
		
		if(isintro)
		{
			// At 60 fps the factor 5*deltaTime is about 0.083, so the camera covers roughly 8% of
			// the remaining gap to the intro anchor each frame.
			transform.position = Vector3.Lerp(transform.position, intro.transform.position, 5*Time.deltaTime);
			transform.LookAt(Player1.transform);
		}
		
	}	
	
	bool ViewingPosCheck (Vector3 checkPos) 
	{
		newPos = checkPos;

		return true;
	}
	
	
	public float smooth1 = 6;
	
	
	void  SmoothLookAt (){
		Vector3 relPlayerPosition = Player1.position - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up);
		
		transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation, smooth1 * Time.deltaTime);
	}

	void OnGUI () 
	{
		myStyle.font =myFont;
		myStyle.normal.textColor = Color.white;
		myStyle.fontSize = 20;

		
		if(showbtns)
		{
			// Elapsed time since the last ResetTimer call, through SkipIt or from outside.
			float t = Time.time - startTime;
			restSeconds = countDownSeconds - t;
			
			if(restSeconds == 60)
			{
				print("One Minute Left");
			}

			// Example with countDownSeconds at 0 and t 75.3: restSeconds is -75.3, the ceiling is
			// -75, -75 % 60 is -15 and -75 / 60 is -1, and after Math.Abs the label shows 01:15.
			roundedRestSeconds = Mathf.CeilToInt(restSeconds);
			
			displaySeconds = Math.Abs(roundedRestSeconds % 60);
			displayMinutes = Math.Abs(roundedRestSeconds / 60);
			text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
			
			GUI.Label (new Rect(Screen.width/2 , Screen.height/20 , Screen.width/3, Screen.height/3),text , myStyle);

		}
		
	}
	
	public static void ResetTimer()
	{
		startTime =Time.time;
	}
	
	void Cam()
	{
		// A destroyed or unassigned target compares as false, so the camera simply stays where it
		// is.
		if(!Player1)
		{
			return;
		}

		// LerpAngle below takes the shorter way around 360 degrees, so the camera does not spin
		// the long way when the yaw wraps.
		float wantedRotationAngle = Player1.eulerAngles.y -angle;

			float  wantedHeight = Player1.position.y + height;
 
		float 	currentRotationAngle = transform.eulerAngles.y;
		float 	currentHeight = transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = Player1.position;
		
		// With angle 180 and target yaw 0, the rotation's forward is (0,0,-1), so the camera ends
		// up 22 units along +z from the target, before the height is replaced by the damped value.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

			
			// Always look at the target
			transform.LookAt (Player1);
		
		
		
	}
	
}
