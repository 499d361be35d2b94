// Stand-in for the NGUI package, written for this project: a label's text, a tween that moves its
// object, and the language setting.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	float factor;
	bool playing;

	public void ResetToBeginning()
	{
		factor = 0;
		transform.localPosition = from;
	}

	public void PlayForward()
	{
		playing = true;
	}

	void Update()
	{
		if (playing)
		{
			factor = System.Math.Min(1f, factor + Time.deltaTime / duration);
			transform.localPosition = from + (to - from) * factor;
			playing = factor < 1f;
		}
	}
}

public class Localization
{
	// "English" selects the English texts; any other language the Chinese ones.
	public static string language = "English";
}
