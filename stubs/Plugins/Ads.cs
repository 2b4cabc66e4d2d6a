// Stand-in for the game's ad manager: no ad network is reached; it only logs what was asked.
using UnityEngine;

public enum GameState { MENU }

public class IntegerAdsManager
{
    public static readonly IntegerAdsManager Instance = new IntegerAdsManager();

    public void ShowAd(GameState state) { Debug.Log("ad: ShowAd " + state); }
    public void ShowPopupAd(GameState state) { Debug.Log("ad: ShowPopupAd " + state); }
}
