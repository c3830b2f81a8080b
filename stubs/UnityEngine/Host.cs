// Not a Unity API: the stand-in's player loop, the part the engine itself would run. It drives the
// scene frame by frame, sends the mouse messages, and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 50f;
		private const int DragFrames = 10;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		private static readonly Dictionary<(Type, string), MethodInfo> s_messages = new Dictionary<(Type, string), MethodInfo>();
		private static GameObject s_pointed;

		public static bool QuitCalled
		{
			get { return Application.quit; }
		}

		public static string OpenedUrl
		{
			get { return Application.url; }
		}

		/// <summary>
		/// Clears the scene and the static state for a new start.
		/// </summary>
		public static void Reset()
		{
			scene.Clear();
			destroyed.Clear();
			s_pointed = null;
			Time.timeScale = 1f;
			Input.mousePosition = new Vector3(0f, 0f, 0f);
			Input.buttonDown = false;
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			Application.quit = false;
			Application.url = null;
		}

		/// <summary>
		/// An object kept out of the scene, such as a prefab: never updated, drawn or found.
		/// </summary>
		public static GameObject Template(string name)
		{
			GameObject template = new GameObject(name);
			scene.Remove(template);
			return template;
		}

		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// Runs that many seconds of frames, or until Application.Quit is called.
		/// </summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Application.quit; i--)
			{
				Frame(null);
			}
		}

		public static void Click(GameObject target)
		{
			Press(target, 0f, 0);
		}

		/// <summary>
		/// Presses on the object, moves the pointer up by the pixels over several frames, then lets go.
		/// </summary>
		public static void Drag(GameObject target, float pixels)
		{
			Press(target, pixels, DragFrames);
		}

		/// <summary>
		/// Moves the pointer onto the object for one frame: OnMouseExit to the one left, OnMouseEnter to it.
		/// </summary>
		public static void Hover(GameObject target)
		{
			Frame(() => {
				if (s_pointed != target)
				{
					Send(s_pointed, "OnMouseExit");
					s_pointed = target;
					Send(target, "OnMouseEnter");
				}
			});
		}

		private static void Press(GameObject target, float pixels, int steps)
		{
			Hover(target);
			Input.buttonDown = true;
			Frame(null);
			Input.buttonDown = false;
			for (int i = 0; i < steps; i++)
			{
				Frame(() => {
					Input.mousePosition.y += pixels / steps;
					Send(target, "OnMouseDrag");
				});
			}
			Frame(() => Send(target, "OnMouseUp"));
		}

		/// <summary>
		/// Awake, Start, the mouse, Update; then sound and animation move on, and destroyed objects
		/// leave.
		/// </summary>
		private static void Frame(Action mouse)
		{
			MonoBehaviour[] behaviours = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => Live(b) && !b.awoken))
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (Live(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			mouse?.Invoke();
			Send(s_pointed, "OnMouseOver");
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (Live(behaviour) && behaviour.started)
				{
					Call(behaviour, "Update");
				}
			}
			foreach (Component component in scene.SelectMany(o => o.components))
			{
				if (component is AudioSource source && !AudioListener.pause)
				{
					source.Advance(FrameTime);
				}
				else if (component is Animation animation)
				{
					animation.Advance(Time.deltaTime);
				}
			}
			scene.RemoveAll(destroyed.Contains);
			destroyed.Clear();
		}

		private static bool Live(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		private static void Send(GameObject target, string message)
		{
			if (target != null && target.activeInHierarchy && scene.Contains(target))
			{
				foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().Where(Live).ToArray())
				{
					Call(behaviour, message);
				}
			}
		}

		/// <summary>
		/// Finds the message by name on the class or its bases, private ones included; an overridden
		/// virtual is called once.
		/// </summary>
		private static void Call(MonoBehaviour behaviour, string message)
		{
			if (!s_messages.TryGetValue((behaviour.GetType(), message), out MethodInfo method))
			{
				for (Type type = behaviour.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
				{
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				}
				s_messages[(behaviour.GetType(), message)] = method;
			}
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>
		/// A line for each object active in hierarchy that shows something, after the listener's
		/// volume and the time scale.
		/// </summary>
		public static List<string> ScreenLines()
		{
			List<string> lines = new List<string> { string.Format(CultureInfo.InvariantCulture, "volume {0}, time scale {1}", AudioListener.volume, Time.timeScale) };
			foreach (GameObject o in scene.Where(o => o.activeInHierarchy))
			{
				List<string> shows = new List<string>();
				foreach (Component component in o.components)
				{
					switch (component)
					{
						case GUITexture texture:
							shows.Add("texture " + (texture.texture?.name ?? "none") + (texture.enabled ? "" : " (hidden)"));
							break;
						case GUIText text:
							shows.Add("text \"" + text.text.Replace("\n", " / ").Replace("\t", "") + "\"");
							break;
						case SpriteRenderer sprite:
							shows.Add("sprite " + (sprite.sprite?.name ?? "none") + (sprite.enabled ? "" : " (hidden)"));
							break;
						case Renderer renderer when !renderer.enabled:
							shows.Add("hidden");
							break;
						case TextMesh mesh:
							shows.Add("text \"" + mesh.text + "\"");
							break;
						case Light light:
							shows.Add(string.Format(CultureInfo.InvariantCulture, "light {0:0.00}", light.intensity));
							break;
						case Animation animation when animation.clipName != null:
							shows.Add("animation " + animation.clipName);
							break;
						case AudioSource source when source.isPlaying || source.mute:
							shows.Add("audio " + (source.isPlaying ? source.clip.name : "stopped") + (source.mute ? " (muted)" : ""));
							break;
						case ParticleSystem particles when particles.playing:
							shows.Add("particles");
							break;
					}
				}
				if (shows.Count > 0)
				{
					lines.Add(o.name + " at " + o.transform.position + ": " + string.Join(", ", shows));
				}
			}
			return lines;
		}
	}
}
