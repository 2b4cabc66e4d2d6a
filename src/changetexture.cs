using UnityEngine;

/// <summary>
/// The gear lever, a GUITexture in the controls panel. A swipe down selects reverse, a swipe up
/// drive, a sideways swipe the right or the left drive slot, and a tap parks; the texture shows
/// the state.
/// </summary>
public class changetexture : MonoBehaviour 
{
	public static bool swipegear;
	public static bool park;
	public static bool isright;
	public Texture2D driveTex;
	public Texture2D rightTex;
	public Texture2D reverseTex;
	public Texture2D parkTex;
	bool held;
	Vector2 start;
	Vector2 end;

	void Start()
	{
		swipegear = false;
		park = false;
		isright = false;
		guiTexture.texture = driveTex;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0) && guiTexture.GetScreenRect().Contains(Input.mousePosition))
		{
			held = true;
			start = Input.mousePosition;
		}
		if (held && Input.GetMouseButton(0))
		{
			end = Input.mousePosition;
		}
		else if (held)
		{
			// A swipe shorter than 20 pixels is a tap.
			held = false;
			Vector2 swipe = end - start;
			bool upright = Mathf.Abs(swipe.y) > Mathf.Abs(swipe.x);
			park = swipe.magnitude < 20;
			swipegear = !park && upright && swipe.y < 0;
			if (!park && !upright)
			{
				isright = swipe.x > 0;
			}
			guiTexture.texture = park ? parkTex : swipegear ? reverseTex : isright ? rightTex : driveTex;
		}
	}
}
