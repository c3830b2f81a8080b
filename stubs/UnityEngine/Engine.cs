// Stand-in for the Unity engine (namespace UnityEngine), not the engine itself: time, input, screen,
// application, random numbers, sound, animation and what the objects show. Nothing is rendered or
// played; Host moves time on and prints what would be seen.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>Host's frame time, scaled.</summary>
		public static float deltaTime
		{
			get { return Host.FrameTime * timeScale; }
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool buttonDown;

		/// <summary>
		/// True only in the frame the button goes down.
		/// </summary>
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && buttonDown;
		}
	}

	public static class Screen
	{
		public const int height = 600;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>
	/// No window or browser here: Quit stops the host, and an address to open is kept and printed.
	/// </summary>
	public static class Application
	{
		internal static bool quit;
		internal static string url;

		public static void Quit()
		{
			quit = true;
		}

		public static void OpenURL(string address)
		{
			url = address;
			Console.WriteLine("OpenURL " + address);
		}
	}

	public static class Random
	{
		private static readonly System.Random s_generator = new System.Random();

		/// <summary>
		/// The max is left out; a range with nothing in it gives min.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : s_generator.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class Texture : Object
	{
		public Texture(string name)
		{
			this.name = name;
		}
	}

	public class Material : Object
	{
		public Color color;

		public Material(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds.</summary>
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		/// <summary>While true, no source's clip moves on.</summary>
		public static bool pause;
	}

	/// <summary>
	/// Plays in unscaled time, as Unity's audio ignores timeScale.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;
		private bool m_bPlaying;
		private float m_fPlayed;

		/// <summary>
		/// From Play until the clip's length has passed, or until Stop while it loops.
		/// </summary>
		public bool isPlaying
		{
			get { return m_bPlaying && clip != null && (loop || m_fPlayed < clip.length); }
		}

		public void Play()
		{
			m_bPlaying = true;
			m_fPlayed = 0f;
		}

		public void Stop()
		{
			m_bPlaying = false;
		}

		internal void Advance(float seconds)
		{
			m_fPlayed += seconds;
		}
	}

	/// <summary>
	/// Plays a named clip for one length of scaled time; one length serves every clip.
	/// </summary>
	public class Animation : Behaviour
	{
		public float length = 1f;
		internal string clipName;
		private float m_fTime;

		public bool isPlaying
		{
			get { return clipName != null && m_fTime < length; }
		}

		public void CrossFade(string animation)
		{
			clipName = animation;
			m_fTime = 0f;
		}

		public void Blend(string animation)
		{
			CrossFade(animation);
		}

		internal void Advance(float seconds)
		{
			m_fTime += seconds;
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material("font");
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class ParticleSystem : Component
	{
		internal bool playing;

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
