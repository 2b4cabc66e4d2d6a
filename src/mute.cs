using UnityEngine;

/// <summary>
/// The pause screen's mute button: a tap toggles mute1. The pause screen sets the volume from it.
/// </summary>
public class mute : MonoBehaviour {
	public static bool mute1;

	void Update () {
		if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
		{
			mute1 = !mute1;
		}
	}
}
