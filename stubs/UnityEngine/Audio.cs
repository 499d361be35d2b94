// Stand-in for the Unity engine, written for this project: sound clips, and in place of the sound
// device a list of each clip that was asked to play, in order.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public static readonly List<AudioClip> played = new List<AudioClip>();

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			played.Add(clip);
		}
	}
}
