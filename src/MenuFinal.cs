/*
 * Runs a 3D main menu in which each screen is a viewpoint in the scene. A tap is raycast from the
 * camera, and the name of the collider it hits picks an action, usually an iTween move and
 * rotation of the camera to another viewpoint. Five private booleans record which screen the
 * camera is on, and each handler checks its flag, so taps meant for other screens are ignored.
 * Progress stored in PlayerPrefs decides which level markers, vehicles and lock icons are usable.
 * Choosing a level and then a vehicle stores the choice in static fields and loads the Loading
 * scene. Google Play billing events are subscribed in Start and removed in OnDestroy, and their
 * results write the same PlayerPrefs keys and then call checkLocks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class MenuFinal : MonoBehaviour
{
/// <summary>
/// The camera is both tweened between viewpoints and used to cast tap rays, so a tap reaches
/// whatever this camera currently faces.
/// </summary>
public Camera cam;
/// <summary>
/// Marker objects, found by name in Start, whose positions are the camera targets for the main,
/// settings, store and levels screens and for five vehicle viewpoints.
/// </summary>
private GameObject cammainposs, camsetingposs, camstorepos, camlevelpos,camugpos,camug2pos,camug3pos,camug4pos,camug5pos;
/// <summary>
/// Euler angles passed to iTween.RotateTo together with the matching position marker, for example
/// storerotate with camstorepos.
/// </summary>
private Vector3 mainrotate=new Vector3(0,43.51484f,0),settingsrotate=new Vector3(0,248.862f,0),storerotate=new Vector3(0,135.061f,0),
levelrotate=new Vector3(0,0,0),ugrotate=new Vector3(13,45,0),ug2rotate=new Vector3(11,46,2),ug3rotate=new Vector3(9,37,358),ug4rotate=new Vector3(9,37,358),ug5rotate=new Vector3(9,37,358);
public GameObject menupage;
public GameObject settingspage;
public GameObject storepage;
/// <summary>
/// Buttons for the vehicle viewpoints. They are hidden in Start and shown on entering the vehicle
/// screen. An inactive object's collider gets no raycast hits, so hiding a button also disables it.
/// </summary>
private GameObject nxt,prev,ughome;
/// <summary>
/// Index, from 1 to 5, of the vehicle viewpoint on show. Because it is static it outlives the
/// scene, so Start and ughome reset it to 1.
/// </summary>
private static int ugcount=1;
/// <summary>
/// Level picked on the levels screen, from 1 to 10. It is copied into JControlledCar.currentlevel
/// when a vehicle is tapped. Start does not reset it, so after a return from a level the previous
/// pick is still held.
/// </summary>
public static int levelcount=0;
/// <summary>
/// Set to amb1 through amb5 just before the scene change. It is static so that it is still readable
/// after Application.LoadLevel.
/// </summary>
public static string selectedbike;
/// <summary>
/// When this is true at Start, the menu opens on the first vehicle viewpoint instead of the main
/// screen. Start clears it, so it applies to one load only.
/// </summary>
public static bool cameFromLevelCompeter=false;
/// <summary>
/// Screen flags. Start sets one of them, and every transition clears the flag of the screen being
/// left and sets the flag of the one entered, so at most one is true at a time.
/// </summary>
private bool menuactive=false,settingactive=false,storeactive=false,lvlactive=false,ugactive=false;
/// <summary>
/// Exactly one of these plays at a time: menu sounds on the main, settings and store screens, and
/// ug sounds on the levels and vehicle screens.
/// </summary>
private GameObject menusounds,upgradesounds;
/// <summary>
/// Lock icons over vehicles 2 to 5. They are hidden once LevelsUnlocked reaches 3, 5, 7 and 9, the
/// same thresholds the AMB2 to AMB5 taps check.
/// </summary>
private GameObject uglock1,uglock2,uglock3,uglock4;
private GameObject complete3,complete6,complete9;
private GameObject googleplus;
/// <summary>
/// Markers for level2 to level10. There is none for level1, which is always selectable.
/// </summary>
private GameObject lock10,lock2,lock3,lock4,lock5,lock6,lock7,lock8,lock9;
/// <summary>
/// True while a purchase request is outstanding. It blocks further buy taps until the success or
/// failure event clears it.
/// </summary>
private bool onTimeclick;

void Start(){
	// Runs before the billing events are hooked up, so the static purchase flags reflect stored
	// PlayerPrefs before any tap. The inventory result later calls it again.
	checkLocks();
	GoogleIAB.purchaseSucceededEvent += purchaseSucceededEvent;
	GoogleIAB.purchaseFailedEvent += purchaseFailedEvent;
	GoogleIAB.queryInventorySucceededEvent += queryInventorySucceededEvent;
	GoogleIAB.queryInventoryFailedEvent += queryInventoryFailedEvent;
	// Asks billing which of the three product ids are owned. queryInventorySucceededEvent writes
	// any owned ones back into PlayerPrefs, which restores earlier purchases.
	GoogleIAB.queryInventory(skus);

	onTimeclick=false;
	
	IntegerAdsManager.Instance.ShowAd(GameState.MENU);
	IntegerAdsManager.Instance.ShowPopupAd(GameState.MENU);
	// GameObject.Find returns only active objects. So every name here must be active in the scene
	// when Start runs, and the buttons are found before they are hidden, because once inactive
	// they can no longer be found.
	cammainposs=GameObject.Find("cameramenupos");
	 camsetingposs=GameObject.Find("camerasettingspos");
	  camstorepos=GameObject.Find("camerastorespos");
	 camlevelpos=GameObject.Find("cameralevelspos");
	camugpos=GameObject.Find("cameraugpos");
	camug2pos=GameObject.Find("cameraveh2pos");
	camug3pos=GameObject.Find("cameraveh3pos");
	camug4pos=GameObject.Find("cameraveh4pos");
	camug5pos=GameObject.Find("cameraveh5pos");
	nxt=GameObject.Find("nxt");
	nxt.gameObject.SetActive(false);
	prev=GameObject.Find("prev");
	prev.gameObject.SetActive(false);
	ughome=GameObject.Find("ughome");
	ughome.gameObject.SetActive(false);
	menusounds=GameObject.Find("menu sounds");
	// Both tracks are stopped first so that the branch below starts exactly one of them.
	menusounds.audio.Stop();
	upgradesounds=GameObject.Find("ug sounds");
	upgradesounds.audio.Stop();
	
	// Returning from a level skips the main screen and flies straight to vehicle viewpoint 1 with
	// the upgrade music. nxt and ughome are shown, and prev stays hidden because ugcount is 1.
	if(cameFromLevelCompeter==true){
		cameFromLevelCompeter=false;
		ugactive=true;
		menusounds.audio.Stop();
		upgradesounds.audio.Play();
		ugcount=1;
		// The move takes 3 seconds and the rotation 2, so the camera finishes turning before it
		// arrives. The main-view entry below uses the same pairing.
		iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",3,"delay",0.01,"easetype","easeInOutQuad" ));
	   iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
		nxt.gameObject.SetActive(true);ughome.gameObject.SetActive(true);
		
	}
	else{
		menuactive=true;
		upgradesounds.audio.Stop();
		menusounds.audio.Play();
	
		  //menu
	iTween.FadeTo(GameObject.Find ("menu"),iTween.Hash());
	iTween.MoveTo(cam.gameObject,iTween.Hash("x",cammainposs.transform.position.x,"y",cammainposs.transform.position.y,"z",cammainposs.transform.position.z,"time",3,"delay",0.01,"easetype","easeInOutQuad" ));
	iTween.RotateTo(cam.gameObject,iTween.Hash("x",mainrotate.x,"y",mainrotate.y,"z",mainrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
	ugcount=1;	}
	
	uglock1=GameObject.Find("lock1");
	uglock2=GameObject.Find("lock2");
	uglock3=GameObject.Find("lock3");
	uglock4=GameObject.Find("lock4");
	complete3=GameObject.Find("complete3tounlock");
	complete6=GameObject.Find("complete6tounlock");
	complete9=GameObject.Find("complete9tounlock");
	
	googleplus=GameObject.Find("gshare");
	// Vehicle unlock thresholds. At 3 or more, vehicle 2's lock and its label go; at 5, 7 and 9,
	// the same happens for vehicles 3, 4 and 5. For example, a value of 6 hides lock1, complete3,
	// lock2 and gshare, and shows lock3, complete6, lock4 and complete9.
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3){
		uglock1.gameObject.SetActive(false);complete3.gameObject.SetActive(false);
	}
	else
	{
		complete3.gameObject.SetActive(true);uglock1.gameObject.SetActive(true);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=5){
		uglock2.gameObject.SetActive(false);	googleplus.gameObject.SetActive(false);
	}
	else
	{
		googleplus.gameObject.SetActive(true);		uglock2.gameObject.SetActive(true);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=7){
		uglock3.gameObject.SetActive(false);	complete6.gameObject.SetActive(false);
	}
	else
	{
		complete6.gameObject.SetActive(true);	uglock3.gameObject.SetActive(true);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9){
		uglock4.gameObject.SetActive(false);	complete9.gameObject.SetActive(false);
	}
	else
	{
		complete9.gameObject.SetActive(true);	uglock4.gameObject.SetActive(true);
	}
	
//	levels books
lock10=GameObject.Find("level10");
lock2=GameObject.Find("level2");
lock3=GameObject.Find("level3");
lock4=GameObject.Find("level4");
lock5=GameObject.Find("level5");
lock6=GameObject.Find("level6");
lock7=GameObject.Find("level7");
lock8=GameObject.Find("level8");
lock9=GameObject.Find("level9");
// Marker levelK+1 fades to full alpha when LevelsUnlocked is at least K, and to 0.3 otherwise. For
// example, a value of 4 leaves level2 to level5 opaque and level6 to level10 faded. The taps in
// Update use the same thresholds, so the opaque markers are exactly the ones that respond.
if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=1){
iTween.FadeTo(lock2.gameObject,iTween.Hash("alpha",1,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
else
{
	iTween.FadeTo(lock2.gameObject,iTween.Hash("alpha",.3f,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=2){
iTween.FadeTo(lock3.gameObject,iTween.Hash("alpha",1,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
else
{
	iTween.FadeTo(lock3.gameObject,iTween.Hash("alpha",.3f,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3){
iTween.FadeTo(lock4.gameObject,iTween.Hash("alpha",1,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
else
{
	iTween.FadeTo(lock4.gameObject,iTween.Hash("alpha",.3f,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=4){
iTween.FadeTo(lock5.gameObject,iTween.Hash("alpha",1,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
else
{
	iTween.FadeTo(lock5.gameObject,iTween.Hash("alpha",.3f,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=5){
iTween.FadeTo(lock6.gameObject,iTween.Hash("alpha",1,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
else
{
	iTween.FadeTo(lock6.gameObject,iTween.Hash("alpha",.3f,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6){
iTween.FadeTo(lock7.gameObject,iTween.Hash("alpha",1,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
else
{
	iTween.FadeTo(lock7.gameObject,iTween.Hash("alpha",.3f,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=7){
iTween.FadeTo(lock8.gameObject,iTween.Hash("alpha",1,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
else
{
	iTween.FadeTo(lock8.gameObject,iTween.Hash("alpha",.3f,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=8){
iTween.FadeTo(lock9.gameObject,iTween.Hash("alpha",1,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
else
{
	iTween.FadeTo(lock9.gameObject,iTween.Hash("alpha",.3f,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9){
iTween.FadeTo(lock10.gameObject,iTween.Hash("alpha",1,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
else
{
	iTween.FadeTo(lock10.gameObject,iTween.Hash("alpha",.3f,"time",1.0f,"delay",0.7,"easetype","easeincubic" ));
}
	
//	googleplus
	if(PlayerPrefs.GetString(gameEnum.gshare)=="true")
	{
		//button gone
		iTween.FadeTo(GameObject.Find("Gshare").gameObject,iTween.Hash("alpha",0,"time",.6,"delay",.01,"easetype","easeInExpo" ));
	}
	else
	{
		PlayerPrefs.GetString(gameEnum.gshare,"false");
		//button is there	
	}
}
/// <summary>
/// Each frame, a press of the primary button or a touch casts a ray from cam through the pointer.
/// Only the first collider hit is handled, and the case is chosen by its GameObject name. A press
/// that hits nothing, or hits an unlisted name, does nothing.
/// </summary>
void Update(){
     if(Input.GetMouseButtonDown(0))         //  Touch
	 {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
			{
			switch(hit.collider.gameObject.name)
			{
				// Each screen change first checks the flag of the screen it leaves. So a tap on
				// another screen's button that is still in view does not move the camera.
				case "menusettings":
				{
				print("menusettings"+menuactive);
					if(menuactive==true)
					{
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",camsetingposs.transform.position.x,"y",camsetingposs.transform.position.y,"z",camsetingposs.transform.position.z,"time",3,"delay",0.01,"easetype","easeInOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",settingsrotate.x,"y",settingsrotate.y,"z",settingsrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
						menuactive=false;
						settingactive=true;
					}
				break;
				}
				case "menumg":
				{
				break;
				}
				case "Gshare":
				{
					// Every tap starts its own coroutine, and the reward is written 3 seconds
					// later by waitforgplusclicked.
					StartCoroutine(waitforgplusclicked());
				break;
				}
				case "settingshome":
				{
				if(settingactive==true)
					{
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",cammainposs.transform.position.x,"y",cammainposs.transform.position.y,"z",cammainposs.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",mainrotate.x,"y",mainrotate.y,"z",mainrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
			
				menuactive=true;
			settingactive=false;
			}
				break;
				}
				
				case "menustore":
				{
				if(menuactive==true)
					{
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",camstorepos.transform.position.x,"y",camstorepos.transform.position.y,"z",camstorepos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",storerotate.x,"y",storerotate.y,"z",storerotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
						menuactive=false;
						storeactive=true;
					}
				break;
				}
				case "storehome":
				{
				if(storeactive==true)
					{
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",cammainposs.transform.position.x,"y",cammainposs.transform.position.y,"z",cammainposs.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",mainrotate.x,"y",mainrotate.y,"z",mainrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
			
				menuactive=true;
			storeactive=false;
			}
				break;
				}
				// Going from the main screen to the level list also swaps the music to the upgrade
				// track. home swaps it back.
				case "menuplay":
				{
				if(menuactive==true)
				{	menusounds.audio.Stop();upgradesounds.audio.Play();
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",camlevelpos.transform.position.x,"y",camlevelpos.transform.position.y,"z",camlevelpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
				iTween.RotateTo(cam.gameObject,iTween.Hash("x",levelrotate.x,"y",levelrotate.y,"z",levelrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
				
				menuactive=false;
				lvlactive=true;
				}
				break;
				}
				case "home":
				{
				if(lvlactive==true)
					{upgradesounds.audio.Stop();menusounds.audio.Play();
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",cammainposs.transform.position.x,"y",cammainposs.transform.position.y,"z",cammainposs.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
				iTween.RotateTo(cam.gameObject,iTween.Hash("x",mainrotate.x,"y",mainrotate.y,"z",mainrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					
					menuactive=true;
				lvlactive=false;
				}
				break;
				}
				// level1 needs only the levels screen. levelN also needs LevelsUnlocked of at
				// least N-1. Each one flies to vehicle viewpoint 1, shows nxt and ughome, moves
				// the flag to ugactive and records levelcount.
				case "level1":
				{
				if(lvlactive==true)
					{
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					nxt.gameObject.SetActive(true);ughome.gameObject.SetActive(true);
					lvlactive=false;ugactive=true;
					levelcount=1;
				}
				break;
				}
				case "level2":
				{
				// For example, with LevelsUnlocked at 0 this tap is ignored even on the levels
				// screen, matching the 0.3 alpha fade applied in Start.
				if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=1&&lvlactive==true)
					{
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					nxt.gameObject.SetActive(true);ughome.gameObject.SetActive(true);
					ugactive=true;	lvlactive=false;
					levelcount=2;
				}
				break;
				}
				case "level3":
				{
				if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=2&&lvlactive==true)
					{
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					nxt.gameObject.SetActive(true);ughome.gameObject.SetActive(true);
					ugactive=true;	lvlactive=false;
					levelcount=3;
				}
				break;
				}
				case "level4":
				{
				if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3&&lvlactive==true)
					{
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					nxt.gameObject.SetActive(true);ughome.gameObject.SetActive(true);
					 ugactive=true;	lvlactive=false;
					levelcount=4;
				}
				break;
				}
				case "level5":
				{
				if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=4&&lvlactive==true)
					{
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					nxt.gameObject.SetActive(true);ughome.gameObject.SetActive(true);
					ugactive=true;	lvlactive=false;
					levelcount=5;
				}
				break;
				}
				case "level6":
				{
				if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=5&&lvlactive==true)
					{
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					nxt.gameObject.SetActive(true);ughome.gameObject.SetActive(true);
					ugactive=true;	lvlactive=false;
					levelcount=6;
				}
				break;
				}
				case "level7":
				{
				if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6&&lvlactive==true)
					{
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					nxt.gameObject.SetActive(true);ughome.gameObject.SetActive(true);
					ugactive=true;	lvlactive=false;
					levelcount=7;
				}
				break;
				}
				 case "level8":
				{
				if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=7&&lvlactive==true)
					{
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					nxt.gameObject.SetActive(true);ughome.gameObject.SetActive(true);
					ugactive=true;	lvlactive=false;
					levelcount=8;
				}
				break;
				}
				 case "level9":
				{
				if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=8&&lvlactive==true)
					{
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					nxt.gameObject.SetActive(true);ughome.gameObject.SetActive(true);
					ugactive=true;	lvlactive=false;
					levelcount=9;
				}
				break;
				}
				 case "level10":
				{
				if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9&&lvlactive==true)
					{
					iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
					iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					nxt.gameObject.SetActive(true);ughome.gameObject.SetActive(true);
					ugactive=true;lvlactive=false;
					levelcount=10;
				}
				break;
				}
				// On the vehicle screen, ugcount drops by one and the camera flies to the
				// viewpoint of the new value. Landing on 4 or 3 shows nxt again, and landing on 1
				// hides prev. For example, from 5, prev gives 4, nxt reappears and the camera
				// moves to camug4pos.
				case "prev":
				{
					if(ugactive==true)
				{	ugcount=ugcount-1;			}
				
				if(ugcount==4&&ugactive==true)
				{	nxt.gameObject.SetActive(true); 	
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",camug4pos.transform.position.x,"y",camug4pos.transform.position.y,"z",camug4pos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",ug4rotate.x,"y",ug4rotate.y,"z",ug4rotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));}
				if(ugcount==3&&ugactive==true)
				{	nxt.gameObject.SetActive(true);		 	
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",camug3pos.transform.position.x,"y",camug3pos.transform.position.y,"z",camug3pos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",ug3rotate.x,"y",ug3rotate.y,"z",ug3rotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));}
				if(ugcount==2&&ugactive==true)
				{	
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",camug2pos.transform.position.x,"y",camug2pos.transform.position.y,"z",camug2pos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",ug2rotate.x,"y",ug2rotate.y,"z",ug2rotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));}
				if(ugcount==1&&ugactive==true)
				{	prev.gameObject.SetActive(false); 
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",camugpos.transform.position.x,"y",camugpos.transform.position.y,"z",camugpos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",ugrotate.x,"y",ugrotate.y,"z",ugrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));}
				
				print("previous pressed...."+ugcount);
				break;
				}
				// This mirrors prev: landing on 2 shows prev and landing on 5 hides nxt. Because
				// hidden buttons get no raycast hits, nxt is only tappable below 5 and prev only
				// above 1, which keeps ugcount between 1 and 5.
				case "nxt":
				{
					if(ugactive==true)
				{ugcount=ugcount+1;
				}
				if(ugcount==2&&ugactive==true)
				
				{	prev.gameObject.SetActive(true); 
				iTween.MoveTo(cam.gameObject,iTween.Hash("x",camug2pos.transform.position.x,"y",camug2pos.transform.position.y,"z",camug2pos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",ug2rotate.x,"y",ug2rotate.y,"z",ug2rotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));}
				if(ugcount==3&&ugactive==true)
				{	iTween.MoveTo(cam.gameObject,iTween.Hash("x",camug3pos.transform.position.x,"y",camug3pos.transform.position.y,"z",camug3pos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",ug3rotate.x,"y",ug3rotate.y,"z",ug3rotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));}
				if(ugcount==4&&ugactive==true)
				{	iTween.MoveTo(cam.gameObject,iTween.Hash("x",camug4pos.transform.position.x,"y",camug4pos.transform.position.y,"z",camug4pos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",ug4rotate.x,"y",ug4rotate.y,"z",ug4rotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));}
				if(ugcount==5&&ugactive==true)
				{nxt.gameObject.SetActive(false);
			iTween.MoveTo(cam.gameObject,iTween.Hash("x",camug5pos.transform.position.x,"y",camug5pos.transform.position.y,"z",camug5pos.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",ug5rotate.x,"y",ug5rotate.y,"z",ug5rotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));}
				print("nxt pressed...."+ugcount);
				break;
				}
				// This is the only way out of the vehicle screen. It resets ugcount to 1, hides
				// all three buttons, swaps the music back and returns the camera to the main view.
				case "ughome":
				{
					upgradesounds.audio.Stop();menusounds.audio.Play();
					ughome.gameObject.SetActive(false);nxt.gameObject.SetActive(false);prev.gameObject.SetActive(false);
			ugcount=1;	iTween.MoveTo(cam.gameObject,iTween.Hash("x",cammainposs.transform.position.x,"y",cammainposs.transform.position.y,"z",cammainposs.transform.position.z,"time",2,"delay",0.01,"easetype","easeOutQuad" ));
			iTween.RotateTo(cam.gameObject,iTween.Hash("x",mainrotate.x,"y",mainrotate.y,"z",mainrotate.z,"time",2,"delay",0.01,"easetype","easeInOutQuad" ));
					menuactive=true;	ugactive=false;
				break;
				}
				// A vehicle tap hands over to gameplay. It stores the chosen level, the vehicle id
				// and Loading.levelName in statics, then loads the scene named Loading. AMB1 has
				// no unlock check.
				case "AMB1":
				{selectedbike="amb1";JControlledCar.currentlevel=levelcount;Loading.levelName="SAVE LIFE 3D_ LEVEL";Application.LoadLevel("Loading");
					break;
				}
				case "AMB2":
				{if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3){JControlledCar.currentlevel=levelcount;	selectedbike="amb2";Loading.levelName="SAVE LIFE 3D_ LEVEL";
					Application.LoadLevel("Loading");			}
					break;
				}
				case "AMB3":
				{if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=5){JControlledCar.currentlevel=levelcount;	selectedbike="amb3";Loading.levelName="SAVE LIFE 3D_ LEVEL";
					Application.LoadLevel("Loading");			}
					break;
				}
				case "AMB4":
				{
					if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=7){JControlledCar.currentlevel=levelcount;		selectedbike="amb4";Loading.levelName="SAVE LIFE 3D_ LEVEL";
					Application.LoadLevel("Loading");	
					}
					break;
				}
				case "AMB5":
				{
					if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9){JControlledCar.currentlevel=levelcount;selectedbike="amb5";Loading.levelName="SAVE LIFE 3D_ LEVEL";
					Application.LoadLevel("Loading");
				}
					break;
				}
				
				// onTimeclick stops a second request while one is pending. The matching static
				// flag stops a request for something already owned. The three buy cases use
				// allSkus indexes 0, 1 and 2.
				case "buynoads":
				{
					if(onTimeclick==false)
					{
						if(noadsss==false)
						{
							GoogleIAB.purchaseProduct( IntegerInApps.Instance.allSkus[0]);
							onTimeclick=true;
						}
					}
					break;
				}
				case "buyunlockallambulance" :
				{
					if(onTimeclick==false)
					{
						if(unlkallplans==false)
						{
							GoogleIAB.purchaseProduct( IntegerInApps.Instance.allSkus[1]);
							onTimeclick=true;
						}
					}
					break;
				}
				case "buyunlockallambnlevels" :
				{
					if(onTimeclick==false)
					{
						if(unlkplanslvls==false)
						{
							GoogleIAB.purchaseProduct( IntegerInApps.Instance.allSkus[2]);
							onTimeclick=true;
						}
					}
					break;
				}
			}
		}
	}
}
/// <summary>
/// After 3 seconds this sets gshardone, sets Totaltrucks to 2 and stores gshare as "true", so Start
/// fades the button on later loads. It then fades the button now.
/// </summary>
IEnumerator waitforgplusclicked()
   {
	  
       yield return new WaitForSeconds(3);
	   
   gshardone=true;PlayerPrefs.SetInt(gameEnum.Totaltrucks,2);PlayerPrefs.SetString(gameEnum.gshare,"true");
   iTween.FadeTo(GameObject.Find("Gshare").gameObject,iTween.Hash("alpha",0,"time",.6,"delay",.01,"easetype","easeInExpo" ));
	}
/// <summary>
/// These are set true only by checkLocks and purchaseSucceededEvent, never back to false here.
/// Because they are static, they persist across scene loads.
/// </summary>
public static bool noadsss = false;
public static bool unlkallplans = false;
public static bool unlkplanslvls = false;
public static bool gshardone=false;
/// <summary>
/// NoAds must be the string "true", and Totaltrucks must be exactly 5. The levels flag needs both
/// LevelsUnlocked equal to 10 and Totaltrucks equal to 5. For example, 10 and 5 set both
/// unlkallplans and unlkplanslvls, while a Totaltrucks of 2 sets neither.
/// </summary>
void checkLocks(){
	if (PlayerPrefs.GetString (gameEnum.NoAds) == "true")
		noadsss = true;
	if (PlayerPrefs.GetInt (gameEnum.Totaltrucks) == 5)
		unlkallplans = true;
	if ((PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) == 10)&& (PlayerPrefs.GetInt (gameEnum.Totaltrucks) == 5))
		unlkplanslvls = true;
	
}
/// <summary>
/// Clears onTimeclick, compares productId with the three ids listed in skus, and writes the same
/// PlayerPrefs values the inventory handler writes. Lock icons and marker fades are only set in
/// Start, so they change on the next load. The taps in Update read PlayerPrefs live and respond at
/// once.
/// </summary>
void purchaseSucceededEvent( GooglePurchase purchase )
	{
		onTimeclick = false;
		if (purchase.productId == "com.galvidor.ambulanceemergencydriver3d.noads") {
			PlayerPrefs.SetString (gameEnum.NoAds, "true");
			noadsss = true;
		}
		if (purchase.productId == "com.galvidor.ambulanceemergencydriver3d.unlockallambulance") {
			PlayerPrefs.SetInt (gameEnum.Totaltrucks, 5);
			unlkallplans = true;
		}
		if (purchase.productId == "com.galvidor.ambulanceemergencydriver3d.unlockalllevelsandambulance") {
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 10);
			PlayerPrefs.SetInt (gameEnum.Totaltrucks, 5);
			unlkplanslvls = true;
		}
		checkLocks ();
	}


/// <summary>
/// The GoogleIAB events are accessed through the type, so they are static. Without removing these
/// handlers, a destroyed menu would still receive billing callbacks after the scene changes.
/// </summary>
void OnDestroy(){
	GoogleIAB.purchaseSucceededEvent -= purchaseSucceededEvent;
	GoogleIAB.purchaseFailedEvent -= purchaseFailedEvent;
	GoogleIAB.queryInventorySucceededEvent -= queryInventorySucceededEvent;
	GoogleIAB.queryInventoryFailedEvent -= queryInventoryFailedEvent;
}

/// <summary>
/// Clearing the flag is the only response to a failure, and it makes the buy buttons usable again.
/// </summary>
void purchaseFailedEvent( string error )
{
 onTimeclick = false;
}

void queryInventoryFailedEvent( string error )
{
}
/// <summary>
/// The product ids queried in Start. Both result handlers compare against these same three strings.
/// </summary>
static string[] skus = new string[]
	{
		"com.galvidor.ambulanceemergencydriver3d.noads",
		"com.galvidor.ambulanceemergencydriver3d.unlockallambulance",
		"com.galvidor.ambulanceemergencydriver3d.unlockalllevelsandambulance"
	};
/// <summary>
/// Receives the owned purchases, writes PlayerPrefs for each known product id and then refreshes
/// the flags through checkLocks. The skus parameter hides the static skus field inside this method.
/// For example, owning only the third id sets LevelsUnlocked to 10 and Totaltrucks to 5, so
/// checkLocks sets unlkallplans and unlkplanslvls.
/// </summary>
void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
{
Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
Prime31.Utils.logObject( purchases );
Prime31.Utils.logObject( skus );
	foreach (GooglePurchase i in purchases)
	{
		if (i.productId == "com.galvidor.ambulanceemergencydriver3d.noads") {
			PlayerPrefs.SetString (gameEnum.NoAds, "true");
		}
		if (i.productId == "com.galvidor.ambulanceemergencydriver3d.unlockallambulance") {
			PlayerPrefs.SetInt (gameEnum.Totaltrucks, 5);
		}
		if (i.productId == "com.galvidor.ambulanceemergencydriver3d.unlockalllevelsandambulance") {
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 10);
			PlayerPrefs.SetInt (gameEnum.Totaltrucks, 5);
		}
	}
	
	checkLocks ();
}
}
