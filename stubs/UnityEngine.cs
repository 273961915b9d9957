// Plain stand-in for the Unity engine, with Engine.Frame: a frame in Unity's order.
global using Vector2 = System.Numerics.Vector2;
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
	public static List<GameObject> objects = new();
	static HashSet<Component> started = new();

	// contacts stands where physics would send trigger messages.
	public static void Frame (float dt, Action contacts = null) {
		Time.deltaTime = dt * Time.timeScale;
		var all = objects.SelectMany(o => o.components).ToList();
		foreach (var c in all.Where(started.Add))
			c.Call("Start");
		// Bodies move only by their velocity: this stub applies no gravity and no collisions,
		// unlike Unity's physics, which pulls a non-kinematic body with useGravity set.
		foreach (var r in all.OfType<Rigidbody>().Where(r => !r.isKinematic))
			r.transform.position += r.velocity * Time.deltaTime;
		contacts?.Invoke();
		foreach (var c in all) c.Call("Update");
		foreach (var c in all) c.Call("LateUpdate");
		Input.released = -1;
	}
}

public class GameObject {
	public List<Component> components = new();
	/// <summary>
	/// A new object's tag is null here, while Unity gives it "Untagged".
	/// </summary>
	public string tag;
	public Transform transform;

	public GameObject () {
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public T AddComponent<T> () where T : Component, new() {
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}
}

public class Component {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Camera camera => GetComponent<Camera>();
	public string tag => gameObject.tag;

	public T GetComponent<T> () => gameObject.components.OfType<T>().FirstOrDefault();

	public void SendMessage (string name, object arg = null) {
		if (gameObject.components.Count(c => c.Call(name, arg)) == 0)
			Console.WriteLine("SendMessage " + name + " has no receiver!");
	}

	internal bool Call (string name, object arg = null) {
		var m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
		return m != null;
	}
}

public class MonoBehaviour : Component {}

public class Transform : Component {
	public Transform parent;
	public Vector3 localPosition, localScale = Vector3.One;
	public Quaternion rotation = Quaternion.Identity;

	// A child follows its parent's position only.
	public Vector3 position {
		get => parent == null ? localPosition : parent.position + localPosition;
		set => localPosition = parent == null ? value : value - parent.position;
	}

	public Vector3 forward => rotation * new Vector3(0, 0, 1);

	public void Rotate (float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);

	public void Translate (float x, float y, float z) => position += rotation * new Vector3(x, y, z);
}

// Orthographic down z.
public class Camera : Component {
	public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera")?.transform.camera;
	public Rect rect = new Rect(0, 0, 1, 1);
	public float orthographicSize = 5;

	public Vector3 WorldToScreenPoint (Vector3 p) {
		// The projection here is always orthographic and ignores rect, while Unity's Camera uses
		// its own projection, which is perspective by default, and its viewport rect.
		float k = Screen.height / (2 * orthographicSize);
		var d = p - transform.position;
		return new Vector3(Screen.width / 2 + d.x * k, Screen.height / 2 + d.y * k, d.z);
	}
}

public class Rigidbody : Component {
	public bool isKinematic, useGravity = true;
	public Vector3 velocity;
}

public class Collider : Component {}

// The button let go this frame, -1 for none.
public static class Input {
	public static int released = -1;
	public static bool GetMouseButtonUp (int button) => button == released;
}

public class AudioClip {
	public string name;
}

// Plays nothing; it writes the clip's name.
public class AudioSource : Component {
	public void PlayOneShot (AudioClip clip) => Console.WriteLine("sound: " + clip.name);
}

// System.Numerics under Unity's names.
public static class Numerics {
	const float rad = MathF.PI / 180;

	extension (Vector3 v) {
		public float x => v.X;
		public float y => v.Y;
		public float z => v.Z;
	}

	extension (Quaternion) {
		// Unity's order: z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) => Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad);
		public static Vector3 operator * (Quaternion q, Vector3 v) => Vector3.Transform(v, q);
	}
}

public record struct Rect (float x, float y, float width, float height);

public static class Screen {
	public static int width = 800, height = 600;
}

public static class Time {
	public static float deltaTime, timeScale = 1;
}

public static class Mathf {
	public static int RoundToInt (float f) => (int)Math.Round(f);
	public static float Clamp01 (float f) => Math.Clamp(f, 0, 1);
}

public class RequireComponent : Attribute { public RequireComponent (Type type) {} }
public class ExecuteInEditMode : Attribute {}
public class AddComponentMenu : Attribute { public AddComponentMenu (string menu) {} }
