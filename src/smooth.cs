/*
 * Drives an alternative follow camera and an on-screen clock. Start selects view 1, lowers the
 * smoothing to 1.2 for five seconds and starts the clock. FixedUpdate eases the camera offset
 * toward a fixed vector for views 1 and 2 and moves toward newPos, or snaps to the driver pose
 * from JControlledCar for any other view. It then picks the next target position from five
 * candidates between the standard offset point and a point above the player. OnGUI draws the time
 * as minutes and seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class smooth : MonoBehaviour 
{
	public Transform player;
	public Vector3 relCameraPos;
	private float relCameraPosMag;
	private Vector3 newPos;
	private int camviewvalue;
	private Vector3 camview1;
	private Vector3 driverposition;
	private Quaternion driverot;


	public float smooth1 = 6.0f;

	//	timer method


	public static float startTime;
	
	//GUI object
	public static float restSeconds;
	public static int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	
	public int countDownSeconds;
	
	private string text;

	public  static bool isnotReset  = true;

	public Font myFont;

	// Use this for initialization
	void Start () 
	{
		camviewvalue =1;

		StartCoroutine(wait(5));


		ResetTimer();
		
	}
	IEnumerator wait (float sec)
	{
		// A low smoothing value slows the first five seconds of movement and turning, after which
		// wait restores 6.
		smooth1 = 1.2f;
		
		yield return new WaitForSeconds(sec); 
		
		smooth1 = 6.0f;
		
	}

	void  FixedUpdate (){

		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;

		if(camviewvalue == 1)
		{
		camview1 = new Vector3(5,16,45);
		// Time.deltaTime inside FixedUpdate returns the fixed step, so with a 0.02 step the offset
		// closes 1% of the gap per step.
		relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
		
		// newPos comes from the end of the previous FixedUpdate, so the camera trails the player's
		// position by one physics step.
		transform.position = Vector3.Lerp (transform.position, newPos, smooth1 * Time.deltaTime);
		
		SmoothLookAt ();
		}

		else if(camviewvalue == 2)
		{
			camview1 = new Vector3(5,32,45);
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
			
			transform.position = Vector3.Lerp (transform.position, newPos, smooth1 * Time.deltaTime);
			
			SmoothLookAt ();
		}

		else
		{
			camview1 = driverposition;
			transform.position = driverposition;
			transform.rotation = driverot;
		}
		
		
		Vector3 standardPos = player.position + relCameraPos;
		// relCameraPosMag is never set in this class, so it stays 0 and abovePos equals the
		// player's position.
		Vector3 abovePos = player.position + Vector3.up * relCameraPosMag;
		
		Vector3[] checkPoints = new Vector3[5];
		
		checkPoints[0] = standardPos;
		checkPoints[1] = Vector3.Lerp(standardPos, abovePos, 0.25f);
		checkPoints[2] = Vector3.Lerp(standardPos, abovePos, 0.5f);
		checkPoints[3] = Vector3.Lerp(standardPos, abovePos, 0.75f);
		checkPoints[4] = abovePos;
		
		
		
		// ViewingPosCheck accepts every point, so the loop stops at checkPoints[0] and newPos
		// becomes player.position plus relCameraPos.
		for (int i = 0; i < checkPoints.Length; i++)
		{
			if (ViewingPosCheck (checkPoints[i]))
				break;
		}
		
	}
	
	bool ViewingPosCheck (Vector3 checkPos) 
	{
		newPos = checkPos;
		
		return true;
	}
	
	void  SmoothLookAt (){
		Vector3 relPlayerPosition = player.position - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up);
		
		transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation, smooth1 * Time.deltaTime);
		
		

	}
	void OnGUI () 
	{
		
		// A new style is built on every GUI event, so changes to myFont show up immediately.
		GUIStyle myStyle = new GUIStyle();
		
		myStyle.font =myFont;
		myStyle.normal.textColor = Color.white;
		myStyle.fontSize = 20;

	
		
		//	Update the time with GUI
		
		
		float t = Time.time - startTime;
		restSeconds = countDownSeconds - t;
		
		// This holds only in the frame where the remaining time crosses 60 seconds, for example
		// from 60.01 to 59.99, so the message prints once.
		if(restSeconds <= 60 && restSeconds + Time.deltaTime > 60)
		{
			print("One Minute Left");
		}
		

		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		
		// Math.Abs keeps the digits positive after zero: restSeconds of -5.4 rounds up to -5 and
		// shows 00:05.
		displaySeconds = Math.Abs(roundedRestSeconds % 60);
		displayMinutes = Math.Abs(roundedRestSeconds / 60);
		
		 text = string.Format("{0:00}:{1:00}",  displayMinutes, displaySeconds );
		
		// The label is 100x50 pixels and starts 100 pixels left of the screen's horizontal center.
		GUI.Label (new Rect(Screen.width/2 - 100 , Screen.height/20 , 100 , 50),text , myStyle);

		

		
	}
	
	public static void ResetTimer()
	{
		startTime =Time.time;
	}
}
