/*
 * Turns touches, the left mouse button and the arrow keys into static accelerate and brake flags
 * that other scripts read each frame. Update clears both flags, sends every touch point and the
 * mouse position to MovementControl to be hit-tested against the two on-screen GUITextures, and
 * then lets Up and Down set the flags directly. Touch and mouse only count while the controls
 * object, hidden in Start, is active.
 */
using UnityEngine;

public class multitouch : MonoBehaviour 
{
    	public GUITexture Gbrake;
    	public GUITexture GDrivee;
	private GameObject gearsetup;
	public bool DriveBackwards;
	public bool Drive;
	private int BTouchCount;
	private bool Released;
	
	public static bool accelG;
	public static bool deAccelG;
	public static bool gearG;

	public static GameObject controls;
	
	//	multiple touch for controlling the vehicle

	void MovementControl(Vector2 position)
   	{
		// While the controls object is inactive, screen presses are ignored, but the arrow keys
		// still set the flags.
		if(controls.activeInHierarchy)
		{				
		if (GDrivee.GetScreenRect().Contains(position) && controls.activeInHierarchy)
 		{
			accelG = true;
			print("accelaration");

 		}
		if (Gbrake.GetScreenRect().Contains(position) && controls.activeInHierarchy)
		 {
			deAccelG = true;
			print("deaccelaration");
	
 		}
		}
    	}
   	

	// Use this for initialization
	void Start() 
	{		
		gearG = false;

		// The accelerate pad covers one ninth of the screen width and one fifth of its height, and
		// the brake pad one twelfth by one eighth.
		GDrivee.pixelInset = new Rect( 0, 0,Screen.width/9, Screen.height/5f);
        	Gbrake.pixelInset = new Rect( 0,0,Screen.width/12, Screen.height/8);

		controls = GameObject.Find("NewPlayareabtns");
		controls.SetActive(false);
			
	}
	
	// Update is called once per frame
	void  Update()
	{	
		// The flags are cleared first, so each one is true only in frames where some input still
		// holds it.
		accelG = false;
		deAccelG = false;
		    	Input.multiTouchEnabled = true;

		    	// Handle native touch events
		    	for(int index=0; index<Input.touchCount; index++) 
			{
		    		MovementControl(Input.touches[index].position);
		    	}

		    	// Simulate touch events from mouse events
		    	if (Input.GetMouseButton(0)) 
			{
				
		    		MovementControl(Input.mousePosition);
		    	}
		    	if (Input.GetKey (KeyCode.UpArrow))
			 {
				accelG =true;
				
			}
			
			if (Input.GetKey (KeyCode.DownArrow))
			 {
				deAccelG =true;
				
			}
		
	}
	
	void OnMouseDrag()
	{
		
	}

}
