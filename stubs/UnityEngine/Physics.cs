// A plain stand-in for Unity's 2D physics, not Unity: colliders are boxes around their object's position,
// bodies fall, slow and move, and rays meet the nearest box.
using System;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		/// <summary>
		/// Sizes are used as set and the transform's scale is ignored, unlike Unity, where a
		/// collider scales with its object.
		/// </summary>
		internal virtual Vector2 Extent() { return new Vector2(0, 0); }

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector2 size = Extent(), otherSize = other.Extent();
			return Math.Abs(a.x - b.x) < (size.x + otherSize.x) / 2 && Math.Abs(a.y - b.y) < (size.y + otherSize.y) / 2;
		}

		// How far along the ray the box is met: 0 when it holds the origin, infinity when it is missed.
		internal float Meet(Vector2 origin, Vector2 direction)
		{
			Vector3 p = transform.position;
			Vector2 size = Extent();
			float near = 0, far = float.PositiveInfinity;
			return Slab(origin.x, direction.x, p.x, size.x, ref near, ref far) && Slab(origin.y, direction.y, p.y, size.y, ref near, ref far) ? near : float.PositiveInfinity;
		}

		static bool Slab(float origin, float direction, float centre, float size, ref float near, ref float far)
		{
			float min = centre - size / 2, max = centre + size / 2;
			if (Math.Abs(direction) < 1e-6f) return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Extent() { return size; }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		/// <summary>
		/// A circle is taken as its bounding square, unlike Unity, which uses the round shape.
		/// </summary>
		internal override Vector2 Extent() { return new Vector2(2 * radius, 2 * radius); }
	}

	public enum ForceMode2D { Impulse }

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public float gravityScale = 1;
		public float drag;

		public void AddForce(Vector2 force, ForceMode2D mode) { velocity = velocity + force / mass; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform => collider == null ? null : collider.transform;
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			direction = direction / Vector2.Distance(direction, new Vector2(0, 0));
			float best = distance;
			foreach (Collider2D c in Player.Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = c.Meet(origin, direction);
				if (t <= best && (hit.collider == null || t < best))
				{
					best = t;
					hit.collider = c;
				}
			}
			return hit;
		}
	}
}
