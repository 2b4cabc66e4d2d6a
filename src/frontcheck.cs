using UnityEngine;

/// <summary>
/// On the vehicle's front sensor: isfront is the name of the trigger the sensor is in.
/// </summary>
public class frontcheck : MonoBehaviour {
	public static string isfront;

	void Awake () {
		isfront = "";
	}

	void OnTriggerEnter (Collider other) {
		isfront = other.gameObject.name;
	}

	void OnTriggerExit (Collider other) {
		isfront = "";
	}
}
