// A plain stand-in for Unity's sprites, animators, sound and UI, not Unity: they hold their state and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class SpriteRenderer : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }

		internal override Component Clone(GameObject owner)
		{
			Animator a = (Animator)base.Clone(owner);
			a.bools = new Dictionary<string, bool>(bools);
			return a;
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		/// <summary>
		/// Only held: nothing plays the clip on awake, unlike Unity, where a source with a clip and
		/// this set starts playing on its own.
		/// </summary>
		public bool playOnAwake = true;
		float playedAt = -1;

		public void Play() { playedAt = Player.time; }
		public bool isPlaying => clip != null && playedAt >= 0 && (loop || Player.time - playedAt < clip.length);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Slider : Component
	{
		public float minValue, maxValue;
		float current;
		public float value { get { return current; } set { current = System.Math.Clamp(value, minValue, maxValue); } }
	}
}
