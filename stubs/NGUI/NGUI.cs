// Stand-in for the NGUI widgets that the scripts use: they keep their values and draw nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

// The value stays within 0..1; a bar starts full.
public class UISlider : MonoBehaviour
{
	float current = 1;
	public float value
	{
		get { return current; }
		set { current = value < 0 ? 0 : value > 1 ? 1 : value; }
	}
	public float sliderValue { get { return value; } set { this.value = value; } }
}
