using UnityEngine;

/// <summary>
/// The steering wheel, a GUITexture in the controls panel. Dragging round its centre turns it:
/// wheelAngle is that turn in degrees, clockwise positive. Let go, it comes back to 0.
/// </summary>
public class steerworking : MonoBehaviour 
{
	public static float wheelAngle;
	bool held;
	float startAngle;

	void Start()
	{
		wheelAngle = 0;
	}

	float AngleAt(Vector2 position)
	{
		Vector2 centre = guiTexture.GetScreenRect().center;
		return Mathf.Atan2(position.y - centre.y, position.x - centre.x) * Mathf.Rad2Deg;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0) && guiTexture.GetScreenRect().Contains(Input.mousePosition))
		{
			held = true;
			startAngle = AngleAt(Input.mousePosition);
		}
		if (held && Input.GetMouseButton(0))
		{
			wheelAngle = Mathf.DeltaAngle(AngleAt(Input.mousePosition), startAngle);
		}
		else
		{
			held = false;
			wheelAngle = 0;
		}
	}
}
