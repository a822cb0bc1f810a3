// A stand-in for the Unity engine, not Unity: only the engine members that the scripts in src/
// call, written from those calls, and the host's small part (Engine: the scene, frames, messages,
// coroutines). It draws nothing and plays no sound; the player's input is what the host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	/// <summary>
	/// False when null or destroyed.
	/// </summary>
	public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

	/// <summary>
	/// Clones a GameObject, or a component's GameObject returning the clone's matching component.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
		Component part = original as Component;
		GameObject source = part ? part.gameObject : (GameObject)original;
		GameObject clone = new GameObject(source.name + "(Clone)");
		clone.components.Clear();
		foreach (Component c in source.components){
			Component copy = (Component)c.MemberwiseClone();
			copy.gameObject = clone;
			clone.components.Add(copy);
		}
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		return part ? clone.components[source.components.IndexOf(part)] : clone;
	}

	/// <summary>
	/// A GameObject leaves the scene; a component leaves its GameObject.
	/// </summary>
	public static void Destroy(Object obj){
		obj.destroyed = true;
		if (obj is GameObject go){
			Engine.objects.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
		}
		else if (obj is Component c)
			c.gameObject.components.Remove(c);
	}
}

public class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();

	public GameObject(string name){
		this.name = name;
		Engine.objects.Add(this);
		AddComponent<Transform>();
	}

	public GameObject gameObject => this;
	public Transform transform => Get<Transform>();
	public GUIText guiText => Get<GUIText>();

	/// <summary>
	/// Adds the component; a script's Main runs now, as the engine runs its top-level code on load.
	/// </summary>
	public T AddComponent<T>() where T : Component, new(){
		T c = new T();
		c.gameObject = this;
		components.Add(c);
		Engine.Call(c, "Main", null);
		return c;
	}

	internal T Get<T>() where T : Component => components.OfType<T>().FirstOrDefault();

	public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

	/// <summary>
	/// Calls the method on every script of this object, with value where the method takes one.
	/// </summary>
	public void SendMessage(string method, object value = null){
		foreach (Component c in components.ToArray())
			Engine.Call(c, method, value);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public GUIText guiText => gameObject.guiText;
	public GUITexture guiTexture => gameObject.Get<GUITexture>();
	public Animation animation => gameObject.Get<Animation>();
	public AudioSource audio => gameObject.Get<AudioSource>();
	public ParticleEmitter particleEmitter => gameObject.Get<ParticleEmitter>();
	public Component GetComponent(string type) => gameObject.GetComponent(type);
	public void SendMessage(string method, object value = null) => gameObject.SendMessage(method, value);
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
	public void StartCoroutine(string method) => Engine.Call(this, method, null);
	public static void print(object message) => Debug.Log(message);
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;

	public void Translate(Vector3 move) => position = position + rotation * move;

	public void RotateAround(Vector3 point, Vector3 axis, float angle){
		Quaternion turn = Quaternion.AngleAxis(angle, axis);
		position = point + turn * (position - point);
		rotation = turn * rotation;
	}
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	/// <summary>
	/// A turn of angle degrees about a unit axis.
	/// </summary>
	public static Quaternion AngleAxis(float angle, Vector3 axis){
		double half = angle * Math.PI / 360;
		float s = (float)Math.Sin(half);
		return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v){
		Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
		return new Vector3(r.x, r.y, r.z);
	}
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color yellow => new Color(1, 1, 0, 1);
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
	internal bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
}

public class GUIContent {
	public string text, tooltip;
	public GUIContent(string text, string tooltip){ this.text = text; this.tooltip = tooltip; }
}

public class Material { public Color color; }
public class Texture : Object {}
public class Texture2D : Texture {}
public class AudioClip : Object {}
public class Collider : Component {}
public class Light : Behaviour {}
public class GUIElement : Behaviour {}
public class GUITexture : GUIElement { public Texture texture; }

public class GUIText : GUIElement {
	public string text;
	public Material material = new Material();
}

public class AudioSource : Behaviour {
	float level = 1;
	public float volume { get => level; set => level = Mathf.Clamp01(value); }
}

public class Camera : Behaviour {
	public static Camera main => Engine.objects.Select(o => o.Get<Camera>()).FirstOrDefault(c => c != null);
}

public class Animation : Behaviour {
	public string clip;
	/// <summary>
	/// The clip last asked to play.
	/// </summary>
	public string playing;
	public void Play() => playing = clip;
	public void CrossFade(string animation, float fadeLength) => playing = animation;
}

public struct Particle {
	public float energy;
	public Color color;
	public Vector3 position;
}

public class ParticleEmitter : Component {
	public Particle[] particles = new Particle[0];
	public int particleCount => particles.Length;
}

public class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds(float seconds){ this.seconds = seconds; }
}

public static class GUI {
	public static Color color;
	public static int depth;
	public static string tooltip;
	public static void Box(Rect position, string text){}
	public static void Label(Rect position, string text){}
	public static void DrawTexture(Rect position, Texture image){}

	/// <summary>
	/// The characters typed this frame go in, cut at maxLength.
	/// </summary>
	public static string TextField(Rect position, string text, int maxLength){
		text += Input.typed;
		return text.Length > maxLength ? text.Substring(0, maxLength) : text;
	}

	/// <summary>
	/// True in the frame of a click inside position; under the mouse, its tooltip shows.
	/// </summary>
	public static bool Button(Rect position, GUIContent content){
		if (!position.Contains(Input.mousePosition))
			return false;
		tooltip = content.tooltip;
		return Input.click;
	}
}

public static class Time {
	public static float deltaTime { get; internal set; }
	public static float time { get; internal set; }
}

/// <summary>
/// The player's input as the host gives it: keys held, and for one frame the characters typed and
/// a click at mousePosition (GUI points, from the top left).
/// </summary>
public static class Input {
	public static readonly HashSet<string> keys = new HashSet<string>();
	public static string typed;
	public static bool click;
	public static Vector3 mousePosition;
	public static bool GetKey(string name) => keys.Contains(name);
	public static bool GetButton(string name) => name == "Jump" && GetKey("space");
	public static float GetAxis(string name) => name == "Horizontal" ? Axis("right", "left") : name == "Vertical" ? Axis("up", "down") : 0;
	static float Axis(string plus, string minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
}

public static class Application {
	public static bool quitRequested;
	public static readonly List<string> loadedLevels = new List<string>();
	public static void Quit() => quitRequested = true;
	public static void LoadLevel(string name) => loadedLevels.Add(name);
}

public static class Screen {
	public static bool showCursor;
	public static int width, height;
}

public static class Mathf {
	public static float Round(float f) => (float)Math.Round(f);
	public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
}

public static class Random {
	static readonly System.Random source = new System.Random();
	public static int Range(int min, int max) => source.Next(min, max);
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

/// <summary>
/// The host's part: the scene, its frames, the messages and the coroutines.
/// </summary>
public static class Engine {
	public static readonly List<GameObject> objects = new List<GameObject>();
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	static readonly List<(MonoBehaviour owner, IEnumerator body, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
	static int frame;

	static Engine(){ Reset(); }

	/// <summary>
	/// Empties the scene and the statics.
	/// </summary>
	public static void Reset(){
		objects.Clear();
		started.Clear();
		routines.Clear();
		frame = 0;
		Time.time = Time.deltaTime = 0;
		GUI.color = new Color(1, 1, 1, 1);
		GUI.depth = 0;
		GUI.tooltip = "";
		Screen.showCursor = true;
		Screen.width = 800;
		Screen.height = 600;
		Input.keys.Clear();
		Input.typed = "";
		Input.click = false;
		Input.mousePosition = new Vector3();
		Application.quitRequested = false;
		Application.loadedLevels.Clear();
	}

	/// <summary>
	/// One frame: Start where due, Update, the coroutines whose wait is over, LateUpdate, OnGUI.
	/// </summary>
	public static void Frame(float seconds){
		frame++;
		Time.deltaTime = seconds;
		Time.time += seconds;
		foreach (MonoBehaviour b in Behaviours())
			if (b.enabled && started.Add(b))
				Call(b, "Start", null);
		Each("Update");
		foreach (var r in routines.ToArray())
			if (r.frame < frame && Time.time >= r.at){
				routines.Remove(r);
				if (r.owner)
					Step(r.owner, r.body);
			}
		Each("LateUpdate");
		GUI.tooltip = "";
		Each("OnGUI");
		Input.typed = "";
		Input.click = false;
	}

	/// <summary>
	/// Frames of step seconds adding up to seconds.
	/// </summary>
	public static void Run(float seconds, float step = 0.1f){
		for (int i = (int)Math.Round(seconds / step); i > 0; i--)
			Frame(step);
	}

	static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

	static void Each(string method){
		foreach (MonoBehaviour b in Behaviours())
			if (b && b.enabled)
				Call(b, method, null);
	}

	/// <summary>
	/// Calls a script's method by name, with value where it takes one; an IEnumerator it returns
	/// runs as a coroutine.
	/// </summary>
	internal static void Call(Component target, string method, object value){
		MethodInfo m = target is MonoBehaviour ? target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) : null;
		if (m == null)
			return;
		object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
		if (result is IEnumerator routine)
			Step((MonoBehaviour)target, routine);
	}

	/// <summary>
	/// Runs a coroutine to its next yield: after WaitForSeconds(t) it resumes once t more seconds
	/// have passed, after anything else the next frame.
	/// </summary>
	internal static void Step(MonoBehaviour owner, IEnumerator body){
		if (body.MoveNext())
			routines.Add((owner, body, Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0), frame));
	}
}
}
