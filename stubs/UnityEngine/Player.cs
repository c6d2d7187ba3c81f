// A plain stand-in for Unity's player, not Unity: it holds the level's objects, builds the levels that the host
// registers, and runs the frames: Start, Update, bodies, contacts, then what was destroyed goes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static int level;
		public static bool quit;
		public const float step = 0.02f;
		internal static float time;
		internal static int? next;
		static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void Load(int n)
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			doomed.Clear();
			contacts.Clear();
			next = null;
			level = n;
			levels[n]();
		}

		// A template (prefab) is kept out of the level: only its copies start, update, collide and are found.
		public static void Prefab(GameObject template)
		{
			objects.Remove(template);
			foreach (Transform child in template.transform.children) Prefab(child.gameObject);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0 && !quit; i--) Frame();
		}

		static void Frame()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components)
					if (c is MonoBehaviour b && b.enabled && o.activeInHierarchy) live.Add(b);
			foreach (MonoBehaviour b in live)
				if (!b.started && Running(b)) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in live)
				if (b.started && Running(b)) Send(b, "Update");

			float dt = Time.deltaTime;
			time += dt;
			foreach (GameObject o in objects.ToArray())
			{
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				if (body == null || !o.activeInHierarchy) continue;
				body.velocity.y -= 9.81f * body.gravityScale * dt;
				body.velocity = body.velocity * Math.Max(0, 1 - body.drag * dt);
				o.transform.position = o.transform.position + (Vector3)(body.velocity * dt);
			}
			Contacts();

			foreach ((Object obj, float at) d in doomed.ToArray())
				if (d.at <= time) { doomed.Remove(d); Remove(d.obj); }
			if (next != null) Load(next.Value);
		}

		static bool Running(MonoBehaviour b) { return b.enabled && !b.Dead && b.gameObject.activeInHierarchy; }

		internal static List<Collider2D> Colliders()
		{
			List<Collider2D> found = new List<Collider2D>();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is Collider2D k && k.enabled && !k.destroyed) found.Add(k);
			return found;
		}

		// Pairs of overlapping colliders, at least one with a body: triggers enter, stay and exit; solids collide once.
		static void Contacts()
		{
			List<Collider2D> all = Colliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<bool> body = all.ConvertAll(c => c.GetComponent<Rigidbody2D>() != null);
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !(body[i] || body[j]) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					bool fresh = !contacts.Contains((a, b));
					// Solid pairs get neither OnCollisionStay2D nor OnCollisionExit2D, and Enter
					// receives the other Collider2D, unlike Unity, which sends all three with a
					// Collision2D.
					if (a.isTrigger || b.isTrigger) Touch(a, b, fresh ? "OnTriggerEnter2D" : "OnTriggerStay2D");
					else if (fresh) Touch(a, b, "OnCollisionEnter2D");
				}
			foreach ((Collider2D a, Collider2D b) in contacts)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger)) Touch(a, b, "OnTriggerExit2D");
			contacts = now;
		}

		static void Touch(Collider2D a, Collider2D b, string message)
		{
			foreach (Component c in a.gameObject.components.ToArray()) if (!a.gameObject.destroyed) Send(c, message, b);
			foreach (Component c in b.gameObject.components.ToArray()) if (!b.gameObject.destroyed) Send(c, message, a);
		}

		// Messages are found by name on each MonoBehaviour, public or private, with or without their parameter.
		internal static void Send(Component c, string message, object arg = null)
		{
			if (!(c is MonoBehaviour)) return;
			(Type, string) key = (c.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo m))
				messages[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}

		internal static void Destroy(Object obj, float t) { doomed.Add((obj, time + t)); }

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component c) c.gameObject.components.Remove(c);
			if (!(obj is GameObject o)) return;
			objects.Remove(o);
			foreach (Transform child in o.transform.children) Remove(child.gameObject);
		}
	}
}
