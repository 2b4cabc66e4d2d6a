using UnityEngine;

/// <summary>
/// State the level's scripts share: the passenger's pickup and drop, the two help notes (found
/// when the level starts) and the cash and bonus totals.
/// </summary>
public class globalVar : MonoBehaviour {
	public static bool pickUp1;
	public static bool drop1;
	public static bool dropping;
	public static GUITexture helpNote;
	public static GUITexture helpNote2;
	public static int dollarValue, passengerCount, totalCash, bonusValue, cashCollected;
	public static int totalBonus, timeBonusValue, timebonusCollected, totaltimeBonus, dayEarningTotal;

	void Awake () {
		helpNote = GameObject.Find("helpNote").guiTexture;
		helpNote2 = GameObject.Find("helpNote2").guiTexture;
	}
}
