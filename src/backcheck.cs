using UnityEngine;

/// <summary>
/// On the vehicle's back sensor: isback is the name of the trigger the sensor is in.
/// </summary>
public class backcheck : MonoBehaviour {
	public static string isback;

	void Awake () {
		isback = "";
	}

	void OnTriggerEnter (Collider other) {
		isback = other.gameObject.name;
	}

	void OnTriggerExit (Collider other) {
		isback = "";
	}
}
