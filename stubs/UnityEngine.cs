// Stand-in for the Unity engine: only the members this game's scripts call. It draws, plays and
// loads nothing; AddComponent calls Awake as the engine does, and PlayerPrefs keeps its values in
// PlayerPrefs.txt (one key=value a line) in the working directory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	
	public class Object {
		
		internal bool destroyed = false;
		
		/// <summary>
		/// Does nothing here; in Unity it keeps the object through scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {}
		
		/// <summary>
		/// Destroys at once; a destroyed GameObject takes its components with it.
		/// </summary>
		public static void DestroyObject(Object obj) {
			obj.destroyed = true;
			if(obj is GameObject go) foreach(Component c in go.components) c.destroyed = true;
		}
		
		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}
	
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
	}
	
	public class MonoBehaviour : Component {}
	
	public class ScriptableObject : Object {
		public static ScriptableObject CreateInstance(Type type) { return Activator.CreateInstance(type) as ScriptableObject; }
	}
	
	public class GameObject : Object {
		
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();
		
		/// <summary>
		/// The name is ignored here, while Unity gives it to the object.
		/// </summary>
		public GameObject(string name) {}
		
		public void SetActive(bool value) { activeSelf = value; }
		
		public Component AddComponent(Type type) {
			Component component = Activator.CreateInstance(type) as Component;
			component.gameObject = this;
			components.Add(component);
			MethodInfo awake = type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if(awake != null) awake.Invoke(component, null);
			return component;
		}
		
		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
	}
	
	public class Texture : Object {}
	
	public struct Vector2 {
		public float x;
		public float y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	}
	
	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
	
	public static class Application {
		public static string loadedLevelName = string.Empty;
		/// <summary>
		/// Only records the name; Unity loads the scene and destroys objects not marked
		/// DontDestroyOnLoad.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}
	
	public static class PlayerPrefs {
		
		public const string FILE = "PlayerPrefs.txt";
		static Dictionary<string, string> values;
		
		static Dictionary<string, string> Values {
			get {
				if(values == null) {
					values = new Dictionary<string, string>();
					if(File.Exists(FILE)) {
						foreach(string line in File.ReadAllLines(FILE)) {
							int split = line.IndexOf('=');
							if(split > 0) values[line.Substring(0, split)] = line.Substring(split + 1);
						}
					}
				}
				return values;
			}
		}
		
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string value) ? value : defaultValue; }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		
		public static void Save() {
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FILE, lines);
		}
	}
}
