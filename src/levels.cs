/*
 * Draws a ten-button level-select grid and loads a level's scene only when the saved progress
 * unlocks it. Start reads the unlock count once, and OnGUI, which runs on every GUI event, lays
 * out the buttons from the current screen size and compares that count with each button's level
 * number. Level 1 loads without any check.
 */
using UnityEngine;

public class levels : MonoBehaviour {
	int levelcompletecheck1;
	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save gives 1 and only level 1
		// opens; a saved value of 4 gives 5, which opens levels 1 to 5.
		levelcompletecheck1 = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		// Rows sit at height/8, /3.5, /2.25 and /1.6, and columns at width/6, /3 and /2; level 10
		// takes the middle column alone. On a 1920x1080 screen, level 1 is at x 320, y 135, with a
		// size of 240x135.
		Rect level1button = new Rect(Screen.width/6, Screen.height/8, Screen.width/8, Screen.height/8);
		Rect level2button = new Rect(Screen.width/3, Screen.height/8, Screen.width/8, Screen.height/8);
		Rect level3button = new Rect(Screen.width/2, Screen.height/8, Screen.width/8, Screen.height/8);

		Rect level4button = new Rect(Screen.width/6, Screen.height/3.5f, Screen.width/8, Screen.height/8);
		Rect level5button = new Rect(Screen.width/3, Screen.height/3.5f, Screen.width/8, Screen.height/8);
		Rect level6button = new Rect(Screen.width/2, Screen.height/3.5f, Screen.width/8, Screen.height/8);

		Rect level7button = new Rect(Screen.width/6, Screen.height/2.25f, Screen.width/8, Screen.height/8);
		Rect level8button = new Rect(Screen.width/3, Screen.height/2.25f, Screen.width/8, Screen.height/8);
		Rect level9button = new Rect(Screen.width/2, Screen.height/2.25f, Screen.width/8, Screen.height/8);

		Rect level10button = new Rect(Screen.width/3, Screen.height/1.6f, Screen.width/8, Screen.height/8);
		if(GUI.Button(level1button, "LEVEL 1")) 
		{
			Application.LoadLevel("LEVEL1");
		}
		if(GUI.Button(level2button, "LEVEL 2")) 
		{
			// Level N opens when levelcompletecheck1 is at least N, so level 2 needs a saved count
			// of at least 1.
			if(levelcompletecheck1 > 1 || levelcompletecheck1 == 2)
			{
			Application.LoadLevel("LEVEL2");
			}
		}
		if(GUI.Button(level3button, "LEVEL 3")) 
		{
			if(levelcompletecheck1 > 2 || levelcompletecheck1 == 3)
			{
			Application.LoadLevel("LEVEL3");
			}
		}

		if(GUI.Button(level4button, "LEVEL 4")) 
		{
			if(levelcompletecheck1 > 3 || levelcompletecheck1 == 4)
			{
			Application.LoadLevel("LEVEL4");
			}
		}
		if(GUI.Button(level5button, "LEVEL 5")) 
		{
			if(levelcompletecheck1 > 4 || levelcompletecheck1 == 5)
			{
			Application.LoadLevel("LEVEL5");
			}
		}
		if(GUI.Button(level6button, "LEVEL 6")) 
		{
			if(levelcompletecheck1 > 5 || levelcompletecheck1 == 6)
			{
			Application.LoadLevel("LEVEL6");
		}
		}
		if(GUI.Button(level7button, "LEVEL 7")) 
		{
			if(levelcompletecheck1 > 6 || levelcompletecheck1 == 7)
			{
			Application.LoadLevel("LEVEL7");
		}
		}
		if(GUI.Button(level8button, "LEVEL 8")) 
		{
			if(levelcompletecheck1 > 7 || levelcompletecheck1 == 8)
			{
			Application.LoadLevel("LEVEL8");
		}
		}
		if(GUI.Button(level9button, "LEVEL 9")) 
		{
			if(levelcompletecheck1 > 8 || levelcompletecheck1 == 9)
			{
			Application.LoadLevel("LEVEL9");
		}
		}
		if(GUI.Button(level10button, "LEVEL 10")) 
		{
			// Level 10 needs a saved count of at least 9.
			if(levelcompletecheck1 > 9 || levelcompletecheck1 == 10)
			{
			Application.LoadLevel("LEVEL10");
		}
		}
	}
}
