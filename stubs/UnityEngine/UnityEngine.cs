// A plain stand-in for the Unity engine: what the game's scripts call, and a frame loop for a host to step.
// No rendering, sound or physics; rotations are System.Numerics quaternions; PlayerPrefs stay in memory.
using System.Collections;
using System.Numerics;

namespace UnityEngine;

public enum SendMessageOptions { DontRequireReceiver }

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 up => new(0, 1, 0);
	public static Vector3 forward => new(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
	public static Vector3 operator -(Vector3 a) => a * -1;
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public class Object
{
	public string name;

	/// <summary>
	/// Unity's Instantiate copies the original's components, but this one makes a bare object with
	/// only a Transform.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => new GameObject(original.name + "(Clone)") { transform = { position = position, rotation = rotation } };

	public static void Destroy(Object obj, float t) => Application.Run(Removal((GameObject)obj, t));

	static IEnumerator Removal(GameObject obj, float t)
	{
		yield return new WaitForSeconds(t);
		GameObject.scene.Remove(obj);
	}
}

public class GameObject : Object
{
	internal static List<GameObject> scene = new();
	internal List<Component> components = new();
	public string tag = "Untagged";
	public Transform transform;

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		scene.Add(this);
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	public static GameObject Find(string name) => scene.Find(o => o.name == name);
	public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.tag == tag);

	internal bool started;
	/// <summary>
	/// Unity's SendMessage defaults to RequireReceiver and also calls non-public methods. This one
	/// ignores options and finds public methods only.
	/// </summary>
	public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.DontRequireReceiver)
	{
		foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
		{
			var method = behaviour.GetType().GetMethod(methodName);
			if (method?.Invoke(behaviour, method.GetParameters().Length == 1 ? new[] { value } : null) is IEnumerator routine)
				behaviour.StartCoroutine(routine);
		}
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
}

public class MonoBehaviour : Component
{
	public void StartCoroutine(IEnumerator routine) => Application.Run(routine);
}

// Translate and Rotate work in the object's own space.
public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.Identity;
	public Vector3 forward => Turn(Vector3.forward);
	public void Translate(Vector3 translation) => position = position + Turn(translation);
	public void Rotate(Vector3 eulers) => rotation *= Euler(eulers * (MathF.PI / 180));
	/// <summary>
	/// The body is empty, so children do not follow the parent, unlike in Unity.
	/// </summary>
	public void SetParent(Transform p) { }

	public void LookAt(Transform target)
	{
		Vector3 d = target.position - position;
		rotation = Euler(new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0));
	}

	static Quaternion Euler(Vector3 radians) => Quaternion.CreateFromYawPitchRoll(radians.y, radians.x, radians.z);

	Vector3 Turn(Vector3 v)
	{
		var turned = System.Numerics.Vector3.Transform(new(v.x, v.y, v.z), rotation);
		return new(turned.X, turned.Y, turned.Z);
	}
}

/// <summary>
/// useGravity starts false here, whereas Unity's starts true.
/// </summary>
public class Rigidbody : Component { public bool useGravity; }

// A box around its object's position.
public class Collider : Component { public Vector3 size = new(1, 1, 1); }

public class AudioSource : Component
{
	public void Play() { }
	public void Stop() { }
}

public static class AudioListener { public static float volume = 1; }

public record struct Ray(Vector3 origin, Vector3 direction);

public struct RaycastHit { public float distance; }

public static class Physics
{
	// The nearest box that the ray enters, not one that it starts inside.
	public static bool Raycast(Ray ray, out RaycastHit hitInfo)
	{
		hitInfo = new RaycastHit { distance = float.PositiveInfinity };
		foreach (Collider box in GameObject.scene.SelectMany(o => o.components.OfType<Collider>()))
		{
			Vector3 low = box.transform.position - box.size * 0.5f - ray.origin, high = low + box.size, d = ray.direction;
			float[] a = { low.x / d.x, low.y / d.y, low.z / d.z }, b = { high.x / d.x, high.y / d.y, high.z / d.z };
			float near = a.Zip(b, MathF.Min).Max();
			if (near >= 0 && near <= a.Zip(b, MathF.Max).Min() && near < hitInfo.distance)
				hitInfo.distance = near;
		}
		return hitInfo.distance < float.PositiveInfinity;
	}
}

public static class Input
{
	// Set by the host in place of the keyboard.
	public static Dictionary<string, float> axes = new();
	/// <summary>
	/// An axis that is not set gives 0 here, while Unity throws an ArgumentException for an axis
	/// that is not set up.
	/// </summary>
	public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class Time { public static float deltaTime, time; }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public record WaitForSeconds(float seconds);

public static class PlayerPrefs
{
	static Dictionary<string, float> floats = new();
	public static bool HasKey(string key) => floats.ContainsKey(key);
	public static float GetFloat(string key) => floats.GetValueOrDefault(key);
	public static void SetFloat(string key, float value) => floats[key] = value;
}

public static class Application
{
	// The host's level builders; it steps frames while isPlaying.
	public static Action[] levels;
	public static bool isPlaying = true;
	static int levelToLoad = -1;
	static List<(float at, IEnumerator routine)> routines = new();
	public static void LoadLevel(int index) => levelToLoad = index;
	public static void Quit() => isPlaying = false;

	public static void Step(float deltaTime)
	{
		Time.time += Time.deltaTime = deltaTime;
		var objects = GameObject.scene.ToList();
		objects.FindAll(o => !o.started).ForEach(o => { o.started = true; o.SendMessage("Start"); });
		objects.ForEach(o => o.SendMessage("FixedUpdate"));
		objects.ForEach(o => o.SendMessage("Update"));
		routines.FindAll(r => r.at <= Time.time).ForEach(r => { routines.Remove(r); Run(r.routine); });
		if (levelToLoad < 0)
			return;
		GameObject.scene.Clear();
		routines.Clear();
		levels[levelToLoad]();
		levelToLoad = -1;
	}

	internal static void Run(IEnumerator routine)
	{
		if (routine.MoveNext())
			routines.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
	}
}
