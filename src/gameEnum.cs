/*
 * Holds PlayerPrefs key strings as static fields. LevelsUnlocked is the key under which
 * JControlledCar stores the highest level completed, and the four Bus keys share a single string
 * value.
 */
using UnityEngine;

public class gameEnum : MonoBehaviour {
	void Start () {
	

	}
	public static string Score = "Score";
	public static string LevelsUnlocked ="LevelsUnlockedssssssssssssss";
	
	public static string Bus2unlocked ="bike1data";
	public static string Bus3unlocked="bike1data";
	public static string Bus4unlocked ="bike1data";
	public static string Bus5unlocked ="bike1data";
	
	public static string NoAds ="NoAds";
	public static string gshare ="false";
	public static string Totaltrucks ="totalflights";
	public static string gplusclicked ="false";
}
