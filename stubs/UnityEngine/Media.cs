// Stand-in for the Unity engine's art and sound: named placeholders that remember what plays.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixerSnapshot : Object
	{
		/// <summary>The snapshot the mixer last moved to.</summary>
		public static AudioMixerSnapshot taken;

		public void TransitionTo(float timeToReach)
		{
			taken = this;
		}
	}
}
