/*
 * Pause-menu handler: Start finds the pause buttons by name and sizes them from the screen width,
 * and Update reacts to left clicks. The close button is checked first through MovementControl;
 * home and retry are checked only when a physics ray from the main camera hits something within
 * 100 units. Each path sets Time.timeScale back to 1 and sets AudioListener.volume from
 * mute.mute1. Retry also zeroes the globalVar totals and routes through the "Loading" scene.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour {
	
	GUITexture menuBg;
	GUITexture audioBtn;
	GUITexture resetBtn;
	GUITexture homeBtn;
	GUITexture mGamesBtn;
	private GUITexture closeBtn;
	public string levelName;
	bool mgamesclicked;
	
	public Color selectedOverColor;

	// Use this for initialization
	void Start () 
	{
		levelName = Application.loadedLevelName;

		resetBtn = GameObject.Find("retry").guiTexture;
		// On a screen 1200 wide, the four buttons are about 92 pixels square at x 185, 300, 415
		// and 545, with y at -200.
		resetBtn.pixelInset = new Rect(Screen.width/6.5f , -Screen.width/6 ,Screen.width/13 ,Screen.width/13);

		audioBtn = GameObject.Find("mute").guiTexture;
		audioBtn.pixelInset = new Rect(Screen.width/3.995f , -Screen.width/6 ,Screen.width/13 ,Screen.width/13);
		
		homeBtn = GameObject.Find("home").guiTexture;
		homeBtn.pixelInset = new Rect(Screen.width/2.895f , -Screen.width/6 , Screen.width/13f ,Screen.width/13);

		mGamesBtn = GameObject.Find("mgames").guiTexture;
		mGamesBtn.pixelInset = new Rect(Screen.width/2.2f , -Screen.width/6 , Screen.width/13 , Screen.width/13);

		closeBtn = GameObject.Find("close").guiTexture;
		closeBtn.pixelInset = new Rect(Screen.width/1.75f , Screen.width/8 , Screen.width/20 , Screen.width/20);

	}
	
	void resetValues()
	{
		globalVar.dollarValue =0;
		globalVar.passengerCount =0;
		globalVar.totalCash =0;
		globalVar.bonusValue =0;
		globalVar.cashCollected =0;
		globalVar.totalBonus =0;
		globalVar.timeBonusValue =0;
		globalVar.timebonusCollected =0;
		globalVar.totaltimeBonus =0;
		globalVar.dayEarningTotal =0;
		

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit2;      
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			MovementControl( Input.mousePosition );
			
			// Home and retry respond only if this ray hits a collider within 100 units; close is
			// handled above regardless.
			if (Physics.Raycast(ray, out hit2, 100)) 
			{
				
				if(homeBtn.HitTest(Input.mousePosition))
				{
				
					// Time.timeScale carries across scene loads, so it is restored before the menu
					// scene starts.
					Time.timeScale=1;
					Application.LoadLevel("MENU PAGES");
					if(!mute.mute1)
					{
						AudioListener.volume = 1;
					}
					else
					{
						AudioListener.volume = 0;
					}
				
				
				}


				if(resetBtn.HitTest(Input.mousePosition))
				{
					resetValues();
					globalVar.pickUp1  =true;
					globalVar.drop1 =true;

					JControlledCar.passcamera = false;

					JControlledCar.camview = 5;

					JControlledCar.currentlevel = MenuFinal.levelcount;
					Loading.levelName = "SAVE LIFE 3D_ LEVEL"; 
					// The lines after LoadLevel still run in this frame, so the flags, time scale
					// and volume are set before the new scene runs.
					Application.LoadLevel("Loading");



					newsmoothfollow.showbtns =false;
					Time.timeScale=1;

					if(!mute.mute1)
					{
						AudioListener.volume = 1;
					}
					else
					{
						AudioListener.volume = 0;
					}

				}

			}

		}

	}

	void MovementControl(Vector2 position)
	{

		if (closeBtn.GetScreenRect().Contains(position))
		{
			JControlledCar.gamepause = false;
			Time.timeScale=1;
			// Deactivating this object also stops its Update until something reactivates the pause
			// screen.
			this.gameObject.SetActive(false);
			if(!mute.mute1)
			{
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
			newsmoothfollow.showbtns =true;
			
		}

	}
	

	
	
}
