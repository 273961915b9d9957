// The start: lays out the scenes and plays the engine's frames.
using System;
using System.Linq;
using UnityEngine;

public class example {
	/// <summary>
	/// Set by layRange and read by loose, Main and the tests; each new range replaces them.
	/// </summary>
	public static focus lens;
	public static UILabel label;
	public static Camera view;

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects. The parent is set before the
	/// position so that the world position is stored relative to the parent: a head placed at z 0.5
	/// under an arrow at z 0 gets localPosition z 0.5.
	/// </summary>
	static GameObject place (float x, float y, float z, string tag = null, Transform parent = null) {
		var o = new GameObject { tag = tag };
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	// Clearing the objects is the level load.
	public static followArrowProp layTitle () {
		Engine.objects.Clear();
		// Tagged MainCamera so that Camera.main finds it.
		var cam = place(0, 1, -10, "MainCamera");
		cam.AddComponent<Camera>();
		var title = cam.AddComponent<followArrowProp>();
		cam.AddComponent<cameraFade>();
		title.cameraPos1 = place(0, 1, -8);
		title.cameraPos2 = place(0, 0.5f, -3);
		title.cameraPos3 = place(0, 0, -1.5f);
		title.arrowProp = place(0, 0, -3);
		title.arrowProp.transform.rotation = Quaternion.Euler(90, 0, 0);
		title.arrowProp.AddComponent<arrowPropRotate>();
		return title;
	}

	/// <summary>
	/// Each aim is an "x,y" string, which gives an arrow at (x, y, 0) with its head as a child half
	/// a unit ahead. An aim that float.Parse rejects throws, and an aim with only one number fails
	/// at xy[1].
	/// </summary>
	public static arrowHead[] layRange (params string[] aims) {
		Engine.objects.Clear();
		var cam = place(0, 1, -1, "MainCamera");
		cam.AddComponent<Camera>();
		lens = cam.AddComponent<focus>();
		lens.DOF34 = cam.AddComponent<DepthOfField34>();
		// The target is at z 10, the obstacle at (2, 1, 5) and the backstop at z 20, stretched to
		// 100 in x, which contact reads as a half width of 50.
		lens.target = place(0, 1, 10, "target").transform;
		place(2, 1, 5, "obstacle");
		place(0, 0, 20).transform.localScale = new Vector3(100, 1, 1);
		// The target, the obstacle and the backstop.
		foreach (var o in Engine.objects.Skip(1))
			o.AddComponent<Collider>();
		// The label and the view are placed after the collider loop, so they get no Collider.
		label = place(0, 0, 0).AddComponent<UILabel>();
		label.gameObject.AddComponent<fadeOut>();
		view = place(0, 0, 0).AddComponent<Camera>();
		var viewport = view.gameObject.AddComponent<UIViewport>();
		viewport.topLeft = place(-2, 3, 10).transform;
		viewport.bottomRight = place(2, -1, 10).transform;
		// ToArray runs the lazy Select now, so every arrow exists before the first frame.
		return aims.Select(aim => {
			var xy = aim.Split(',').Select(float.Parse).ToArray();
			var arrow = place(xy[0], xy[1], 0, "arrow");
			// Kinematic, so Engine.Frame leaves the arrow still until it is made non-kinematic.
			arrow.AddComponent<Rigidbody>().isKinematic = true;
			arrow.AddComponent<AudioSource>();
			var s = arrow.AddComponent<shoot>();
			s.targetSFX = new AudioClip { name = "thud" };
			s.nonTargetSFX = new AudioClip { name = "clatter" };
			var h = place(xy[0], xy[1], 0.5f, null, arrow.transform).AddComponent<arrowHead>();
			h.statusLabel = label;
			return h;
		}).ToArray();
	}

	/// <summary>
	/// Each frame is 1/60 s, so 60 frames make one second, and contacts is handed to every frame.
	/// </summary>
	public static void run (int frames, Action contacts = null) {
		for (; frames > 0; frames--)
			Engine.Frame(1 / 60f, contacts);
	}

	// A release, then frames until the arrow sticks; gives the focus in flight.
	public static Transform loose (arrowHead head) {
		// The focus follows the arrow object, which is the head's parent.
		lens.arrow = head.transform.parent;
		// Button 0 counts as released for the next frame only, because Frame sets it back to -1.
		Input.released = 0;
		Action contacts = () => contact(head.transform);
		// Two frames give the release time to launch the arrow before the in-flight focus is read.
		run(2, contacts);
		var inFlight = lens.DOF34.objectFocus;
		// The loop stops once shoot.loose turns false or after 90 more frames. Those frames are
		// 1.5 s, which at speed 20 along z is 30 units, past the backstop at z 20.
		for (int i = 0; i < 90 && shoot.loose; i++)
			run(1, contacts);
		return inFlight;
	}

	// As physics would: the head has reached a collider's z, within half its x scale in x and y.
	static void contact (Transform head) {
		// shoot.loose is read again for each collider, so a hit that clears it sends no second
		// message in the same pass. For example, a head at (0.45, 1, 10) against the target at (0,
		// 1, 10) with scale 1 gives max(0.45, 0) ≤ 0.5, which is a hit.
		foreach (var c in Engine.objects.SelectMany(o => o.components).OfType<Collider>()) {
			var d = head.position - c.transform.position;
			if (shoot.loose && d.z >= 0 && Math.Max(Math.Abs(d.x), Math.Abs(d.y)) <= c.transform.localScale.x / 2)
				head.SendMessage("OnTriggerEnter", c);
		}
	}

	static void Main (string[] args) {
		var title = layTitle();
		// 420 frames, which is seven seconds, let the title play out before its state is printed.
		run(420);
		Console.WriteLine($"title: prop {title.arrowProp.transform.position}, spins {arrowPropRotate.rotating}, camera {title.transform.position}, fade {title.GetComponent<cameraFade>().level}");
		// Clears the title objects; each argument is one aim.
		var arrows = layRange(args);
		for (int i = 0; i < args.Length; i++) {
			var inFlight = loose(arrows[i]);
			Console.WriteLine($"{args[i]}: {label.text}, score {gameControl.score}, bullseyes {gameControl.bullseyeCount}, focus {inFlight.tag} then {lens.DOF34.objectFocus.tag}");
		}
		// 150 more frames, or 2.5 s, give the label time to fade before the last print.
		run(150);
		Console.WriteLine($"alpha {label.alpha}, viewport {view.rect}, size {view.orthographicSize}");
	}
}
