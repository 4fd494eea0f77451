// Stand-in for the MotionBlur image effect: keeps its settings, draws nothing.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public float blurAmount;
}
