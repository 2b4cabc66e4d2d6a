using UnityEngine;

/// <summary>
/// The level's countdown, shown as mm:ss on the "_timer" GUIText. It runs in scaled time while
/// timeStarted and not timerstop; level 1 waits for the player's first tap.
/// </summary>
public class timerClass : MonoBehaviour {
	public static int minuteRemaining;
	public static float timeRemaining;
	public static bool timeStarted;
	public static bool timerstop;
	// The minutes given for levels 1 to 10.
	public int[] levelMinutes = {2, 2, 2, 3, 3, 3, 4, 4, 4, 5};

	void Awake () {
		minuteRemaining = levelMinutes[JControlledCar.currentlevel - 1];
		timeRemaining = 0;
		timerstop = false;
		timeStarted = JControlledCar.currentlevel != 1;
	}

	void Update () {
		if (timeStarted && !timerstop) {
			timeRemaining -= Time.deltaTime;
			if (timeRemaining < 0 && minuteRemaining > 0) {
				minuteRemaining--;
				timeRemaining += 60;
			}
		}
		int seconds = Mathf.CeilToInt(minuteRemaining * 60 + timeRemaining);
		guiText.text = string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
	}
}
