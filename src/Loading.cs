using UnityEngine;

/// <summary>
/// The "Loading" scene's script: it loads the scene that levelName names.
/// </summary>
public class Loading : MonoBehaviour {
	public static string levelName;

	void Start () {
		Application.LoadLevel(levelName);
	}
}
