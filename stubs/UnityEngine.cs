// Stand-in for the Unity engine (UnityEngine): only the members that src/ calls, and the few that
// the host needs to drive them. It draws and plays nothing: every change that a person would see
// or hear is recorded in Seen, which the host prints after each typed command.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What changed, with its last value, and what happened, with a count, since the last Take.
	/// </summary>
	public static class Seen
	{
		static readonly List<string> order = new List<string>();
		static readonly Dictionary<string, string> lines = new Dictionary<string, string>();
		static readonly Dictionary<string, int> counts = new Dictionary<string, int>();

		public static void Set(string what, object value)
		{
			if (!lines.ContainsKey(what))
				order.Add(what);
			lines[what] = what + " = " + (value is float f ? f.ToString("0.###", CultureInfo.InvariantCulture) : value);
		}
		public static void Event(string what)
		{
			counts.TryGetValue(what, out int n);
			counts[what] = n + 1;
			if (!lines.ContainsKey(what))
				order.Add(what);
			lines[what] = what + " x" + (n + 1);
		}
		public static void Change<T>(string what, ref T field, T value)
		{
			if (!EqualityComparer<T>.Default.Equals(field, value))
			{
				field = value;
				Set(what, value);
			}
		}
		public static List<string> Take()
		{
			List<string> taken = order.Select(what => lines[what]).ToList();
			order.Clear();
			lines.Clear();
			counts.Clear();
			return taken;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	public enum Space { Self }

	public class Transform
	{
		readonly string name;
		Vector3 position, scale = new Vector3(1, 1, 1), rotation;
		public Transform(string name)
		{
			this.name = name;
		}
		public Vector3 localPosition
		{
			get { return position; }
			set { Seen.Change(name + ".position", ref position, value); }
		}
		public Vector3 localScale
		{
			get { return scale; }
			set { Seen.Change(name + ".scale", ref scale, value); }
		}
		/// <summary>
		/// Adds the angles to the Euler rotation, in degrees.
		/// </summary>
		public void Rotate(float x, float y, float z, Space relativeTo)
		{
			Seen.Change(name + ".rotation", ref rotation, new Vector3(rotation.x + x, rotation.y + y, rotation.z + z));
		}
	}

	public class GameObject
	{
		public readonly string name;
		public string tag = "";
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component>();
		bool active = true;
		public bool activeSelf
		{
			get { return active; }
		}
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform(name);
		}
		public void SetActive(bool value)
		{
			if (active != value)
			{
				active = value;
				Seen.Set(name, value ? "shown" : "hidden");
			}
		}
		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component
	{
		public string name;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForSecondsRealtime : WaitForSeconds
	{
		public WaitForSecondsRealtime(float seconds) : base(seconds)
		{
		}
	}

	/// <summary>
	/// Invoke and coroutines run on scaled time, WaitForSecondsRealtime on unscaled time, in Tick,
	/// which the host calls once a frame after Update; a coroutine runs to its first yield at once,
	/// as in Unity.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		class Timer
		{
			public string method;
			public IEnumerator routine;
			public float left;
		}
		readonly List<Timer> timers = new List<Timer>();
		public bool started;

		public void Invoke(string methodName, float time)
		{
			timers.Add(new Timer { method = methodName, left = time });
		}
		public void StartCoroutine(IEnumerator routine)
		{
			Timer timer = new Timer { routine = routine };
			if (Step(timer))
				timers.Add(timer);
		}
		bool Step(Timer timer)
		{
			if (!timer.routine.MoveNext())
				return false;
			timer.left = timer.routine.Current is WaitForSeconds wait ? wait.seconds : 0;
			return true;
		}
		/// <summary>
		/// Calls the named method, private ones too, if the script has it.
		/// </summary>
		public void Call(string method, params object[] args)
		{
			GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(this, args);
		}
		public void Tick()
		{
			foreach (Timer timer in timers.ToArray())
			{
				timer.left -= timer.routine?.Current is WaitForSecondsRealtime ? Time.frame : Time.deltaTime;
				if (timer.left > 0.0001f)
					continue;
				if (timer.routine != null)
				{
					if (!Step(timer))
						timers.Remove(timer);
				}
				else
				{
					timers.Remove(timer);
					Call(timer.method);
				}
			}
		}
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
		public void SetBool(string name, bool value)
		{
			flags.TryGetValue(name, out bool old);
			if (old != value)
			{
				flags[name] = value;
				Seen.Set(this.name + "." + name, value);
			}
		}
	}

	/// <summary>
	/// A sound plays until it is stopped: the clips are blank placeholders with no length.
	/// </summary>
	public class AudioSource : Component
	{
		public bool loop;
		public bool isPlaying;
		public void Play()
		{
			isPlaying = true;
			Seen.Event(name + " played");
		}
		public void Stop()
		{
			isPlaying = false;
			Seen.Event(name + " stopped");
		}
	}

	public class Light : Component
	{
		float value;
		public float intensity
		{
			get { return value; }
			set { Seen.Change(name + ".intensity", ref this.value, value); }
		}
	}

	public class Collider : Component
	{
		public GameObject gameObject;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>
	/// Kept in memory for the run: "" and 0 for a missing key.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object value) && value is string text ? text : "";
		}
		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}
		public static void SetString(string key, string value)
		{
			Set(key, value);
		}
		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}
		static void Set(string key, object value)
		{
			if (!values.TryGetValue(key, out object old) || !old.Equals(value))
				Seen.Set("PlayerPrefs." + key, value);
			values[key] = value;
		}
		public static void Save()
		{
		}
	}

	/// <summary>
	/// LoadLevel and Quit only ask: the host loads the scene, or ends, after the command.
	/// </summary>
	public static class Application
	{
		public static int requested = -1;
		public static bool quitting;
		public static int loadedLevel;
		public static void LoadLevel(int index)
		{
			requested = index;
		}
		public static void Quit()
		{
			quitting = true;
		}
	}

	public static class Time
	{
		public const float frame = 0.02f;
		static float scale = 1;
		public static float timeScale
		{
			get { return scale; }
			set { Seen.Change("Time.timeScale", ref scale, value); }
		}
		public static float deltaTime
		{
			get { return frame * scale; }
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Seen.Event("vibrate");
		}
	}

	public static class AudioListener
	{
		static float value = 1;
		public static float volume
		{
			get { return value; }
			set { Seen.Change("AudioListener.volume", ref AudioListener.value, value); }
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Seen.Event("log " + message);
		}
	}

	public static class RenderSettings
	{
		static bool on;
		static float density;
		public static bool fog
		{
			get { return on; }
			set { Seen.Change("RenderSettings.fog", ref on, value); }
		}
		public static float fogDensity
		{
			get { return density; }
			set { Seen.Change("RenderSettings.fogDensity", ref density, value); }
		}
	}
}
