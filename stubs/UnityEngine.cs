// Stand-in for the Unity engine: the members that the menus call, and the frame loop (Engine) that
// the host drives in place of the engine's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o && this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			if (original is GameObject go)
			{
				return (T)(Object)go.Clone(null);
			}
			Component component = (Component)(Object)original;
			int index = component.gameObject.components.IndexOf(component);
			return (T)(Object)component.gameObject.Clone(null).components[index];
		}

		/// <summary>
		/// Destruction happens at once here and detaches the object from its parent; Unity delays
		/// it until after the current frame's update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				go.transform.parent = null;
				go.MarkDestroyed();
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			if (routine.MoveNext())
			{
				Engine.coroutines.Add(coroutine);
			}
			return coroutine;
		}

		internal void Call(string method)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (info != null)
			{
				info.Invoke(this, null);
			}
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's
			// scripts.
			active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			// Awake runs only if the object is active when the script is added, and nothing runs
			// it later; Unity runs it when an inactive object is first activated.
			if (component is MonoBehaviour behaviour && activeInHierarchy)
			{
				behaviour.Call("Awake");
			}
			return component;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.active = active;
			copy.transform.localPosition = parent == null ? transform.position : transform.localPosition;
			copy.transform.SetParentKeepingLocal(parent);
			foreach (Component component in components.Skip(1))
			{
				// Components are copied shallowly and no Awake runs, and a copy of a started
				// script keeps its started flag, so its Start never runs. Unity wakes and starts a
				// clone's scripts and points references within the copied hierarchy at the copies.
				Component clone = (Component)component.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children.ToList())
			{
				child.gameObject.Clone(copy.transform);
			}
			return copy;
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			components.ForEach(c => c.destroyed = true);
			transform.children.ForEach(c => c.gameObject.MarkDestroyed());
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;

		public Vector3 position
		{
			// Rotation and scale are ignored: a world position is the local positions of it and
			// its parents added up, where Unity also applies each parent's rotation and scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				SetParentKeepingLocal(value);
				position = world;
			}
		}

		internal void SetParentKeepingLocal(Transform value)
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down
		{
			get { return new Vector3(0, -1, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed step; Unity's deltaTime is measured each frame.
		/// </summary>
		public static float deltaTime = 1f / 30f;
		public static float time;
	}

	public class WaitForSeconds
	{
		internal float until;

		public WaitForSeconds(float seconds)
		{
			until = Time.time + seconds;
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Any name gives a new shader here; Unity gives null for a shader it cannot find.
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Texture2D mainTexture;

		public Material(Shader shader)
		{
		}

		public void SetTexture(string propertyName, Texture2D texture)
		{
			mainTexture = texture;
		}
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class AudioClip : Object
	{
	}

	// The sound device: a clip that plays is printed.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("(sound: " + clip.name + ")");
		}
	}

	// Values are kept as text and written to a plain file by Save, which is read back at start.
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;
		private static string path;

		internal static void Load(string file)
		{
			path = file;
			values = File.Exists(file)
				? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
				: new Dictionary<string, string>();
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public enum KeyCode
	{
		Escape,
	}

	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}
	}

	public static class Application
	{
		public static bool isQuitting;

		public static void Quit()
		{
			// Only a flag is set; Unity's Quit ends the application.
			isQuitting = true;
		}
	}

	// The host's entry point: a new scene, frames, and the back key.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();

		// A new scene over the saved PlayerPrefs; as on entering play, every static field of the
		// game's scripts starts anew.
		public static void NewScene(string prefsPath)
		{
			objects.Clear();
			coroutines.Clear();
			Application.isQuitting = false;
			PlayerPrefs.Load(prefsPath);
			foreach (Type type in typeof(Engine).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters && t.Namespace != "UnityEngine"))
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				{
					field.SetValue(null, null);
				}
				if (type.TypeInitializer != null)
				{
					// The runtime runs a type initializer once; called anew, it sets the fields again.
					DynamicMethod init = new DynamicMethod("init", null, Type.EmptyTypes, type.Module, true);
					ILGenerator il = init.GetILGenerator();
					il.Emit(OpCodes.Call, type.TypeInitializer);
					il.Emit(OpCodes.Ret);
					init.Invoke(null, null);
				}
			}
		}

		public static void PressKey(KeyCode key)
		{
			Input.pressed.Add(key);
		}

		public static void RunFrames(float seconds)
		{
			for (float elapsed = 0; elapsed < seconds; elapsed += Time.deltaTime)
			{
				Time.time += Time.deltaTime;
				List<MonoBehaviour> behaviours = objects.Where(o => o.activeInHierarchy)
					.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
				foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
				behaviours.ForEach(b => b.Call("Update"));
				foreach (Coroutine coroutine in coroutines.ToList())
				{
					if (coroutine.routine.Current is WaitForSeconds wait && Time.time < wait.until)
					{
						continue;
					}
					// Only destruction of the owner ends a coroutine here; Unity also stops a
					// script's coroutines when its GameObject is deactivated.
					if (coroutine.owner.destroyed || !coroutine.routine.MoveNext())
					{
						coroutines.Remove(coroutine);
					}
				}
				Input.pressed.Clear();
			}
		}
	}
}
