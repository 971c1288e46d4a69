// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts call.
// Nothing is drawn or heard; it holds the state that the scripts set and loads resources from the
// files under Resources/ beside the running program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		public static implicit operator bool(Object o) { return o != null; }
		/// <summary>
		/// Copies a GameObject and its children, each copy with its own transform and material,
		/// sharing the mesh.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject source = (GameObject)original;
			// The copy keeps the source's name, while Unity adds "(Clone)" to it.
			GameObject copy = new GameObject(source.name);
			copy.SetActive(source.activeSelf);
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			foreach(Component c in source.components.Skip(1)) {
				copy.components.Add(c.CopyTo(copy));
			}
			foreach(Transform child in source.transform) {
				((GameObject)Instantiate(child.gameObject)).transform.SetParent(copy.transform);
			}
			return copy;
		}
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		/// <summary>
		/// Calls the named method, with no arguments, on each component of this GameObject that has it.
		/// </summary>
		public void SendMessage(string methodName) {
			// A message that no component takes is ignored here; Unity's default logs an error.
			foreach(Component c in gameObject.components.ToArray()) {
				MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if(method != null) { method.Invoke(c, null); }
			}
		}
		internal virtual Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}
	public class MonoBehaviour : Component { }
	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Inactive children are included here, while Unity skips them unless asked to include
		/// inactive ones.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			IEnumerable<T> found = components.OfType<T>();
			foreach(Transform child in transform) {
				found = found.Concat(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}
		public void SetActive(bool value) { activeSelf = value; }
	}
	public class Transform : Component, IEnumerable {
		List<Transform> children = new List<Transform>();
		Transform parent;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void SetParent(Transform newParent) {
			if(parent != null) { parent.children.Remove(this); }
			parent = newParent;
			if(parent != null) { parent.children.Add(this); }
		}
		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public void Normalize() {
			float length = (float)Math.Sqrt(x * x + y * y + z * z);
			this = length > 1e-5f ? this * (1.0f / length) : new Vector3(0.0f, 0.0f, 0.0f);
		}
		public static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}
	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public int vertexCount { get { return vertices.Length; } }
	}
	public class MeshFilter : Component {
		public Mesh sharedMesh;
		/// <summary>
		/// Gives the shared mesh itself; Unity makes a copy for this filter on first access.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } }
	}
	public class MeshRenderer : Component {
		public Material material;
		internal override Component CopyTo(GameObject owner) {
			MeshRenderer copy = (MeshRenderer)base.CopyTo(owner);
			copy.material = new Material { color = material.color };
			return copy;
		}
	}
	public class Material : Object {
		public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	}
	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}
	public class AudioClip : Object { }
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume = 1.0f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// A clip never finishes here, so isPlaying stays true until Stop, while in Unity it turns
		/// false when a clip that does not loop ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}
	public class TextAsset : Object {
		public string text;
	}
	public static class Resources {
		/// <summary>
		/// Loads path + ".txt" as a TextAsset, ".wav" as an AudioClip (its bytes are not read) or
		/// ".obj" as a GameObject with a child for each "o NAME" line; null when there is none.
		/// </summary>
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if(File.Exists(file + ".txt")) { return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") }; }
			if(File.Exists(file + ".wav")) { return new AudioClip { name = name }; }
			if(!File.Exists(file + ".obj")) { return null; }
			GameObject model = new GameObject(name);
			Mesh mesh = null;
			foreach(string line in File.ReadLines(file + ".obj")) {
				string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if(parts.Length > 1 && parts[0] == "o") {
					GameObject child = new GameObject(parts[1]);
					child.transform.SetParent(model.transform);
					mesh = new Mesh { name = parts[1] };
					child.AddComponent<MeshFilter>().sharedMesh = mesh;
					child.AddComponent<MeshRenderer>().material = new Material();
				}
				else if(parts.Length > 3 && parts[0] == "v" && mesh != null) {
					float[] v = parts.Skip(1).Take(3).Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
					mesh.vertices = mesh.vertices.Append(new Vector3(v[0], v[1], v[2])).ToArray();
				}
			}
			return model;
		}
	}
	public static class Debug {
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}
	public enum KeyCode { None = 0, Escape = 27 }
	public static class Input {
		/// <summary>The key that the host holds down on this frame.</summary>
		public static KeyCode keyDown = KeyCode.None;
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}
	public static class Application {
		public static bool quitRequested;
		/// <summary>
		/// Only sets the flag that the host program reads; Unity's Quit shuts the player down.
		/// </summary>
		public static void Quit() { quitRequested = true; }
	}
	public static class Time {
		/// <summary>
		/// A field that anyone can write, set by the host program and the tests, unlike Unity's
		/// read-only value set by the engine.
		/// </summary>
		public static float deltaTime;
	}
	public static class Mathf {
		public static float Min(float a, float b) { return a < b ? a : b; }
	}
}
