// Stand-in for UnityEngine's Physics2D: colliders are the axis-aligned bounds of their transformed boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics2D
	{
		private const int DefaultRaycastLayers = ~(1 << 2);

		private static HashSet<(Collider2D, Collider2D)> _contacts = new HashSet<(Collider2D, Collider2D)>();

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			return Cast(origin, 0f, 0f, direction, distance, layerMask);
		}

		public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction,
			float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			// The cast box is widened to the axis-aligned bounds of its turned shape, where Unity
			// sweeps the turned box itself. At 45 degrees a 1 by 1 box gives half extents of about
			// 0.707, so it sweeps as about 1.41 by 1.41.
			BoxBounds(Vector3.zero, angle, Vector3.one, Vector3.zero, size, out Vector3 min, out Vector3 max);
			return Cast(origin, max.x, max.y, direction, distance, layerMask);
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius)
		{
			foreach (Collider2D collider in Colliders(DefaultRaycastLayers))
			{
				collider.GetBounds(out Vector3 min, out Vector3 max);
				float dx = point.x - Math.Clamp(point.x, min.x, max.x);
				float dy = point.y - Math.Clamp(point.y, min.y, max.y);
				if (dx * dx + dy * dy < radius * radius)
				{
					return collider;
				}
			}
			return null;
		}

		public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle)
		{
			BoxBounds(point, angle, Vector3.one, Vector3.zero, size, out Vector3 boxMin, out Vector3 boxMax);
			foreach (Collider2D collider in Colliders(DefaultRaycastLayers))
			{
				collider.GetBounds(out Vector3 min, out Vector3 max);
				if (Overlaps(boxMin, boxMax, min, max))
				{
					return collider;
				}
			}
			return null;
		}

		// After a fixed step: each pair that began to overlap gets its enter message on both sides.
		internal static void Simulate()
		{
			// Unity also sends the Stay2D and Exit2D messages and moves bodies during its step.
			// This step moves no body and sends only the enter messages.
			var colliders = Colliders(~0).ConvertAll(collider =>
			{
				collider.GetBounds(out Vector3 min, out Vector3 max);
				return (collider, body: collider.AttachedBody, min, max);
			});
			var contacts = new HashSet<(Collider2D, Collider2D)>();
			var entered = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if ((object)colliders[i].body == colliders[j].body
						|| !Overlaps(colliders[i].min, colliders[i].max, colliders[j].min, colliders[j].max))
					{
						continue;
					}
					(Collider2D, Collider2D) pair = (colliders[i].collider, colliders[j].collider);
					contacts.Add(pair);
					if (!_contacts.Contains(pair) && !_contacts.Contains((pair.Item2, pair.Item1)))
					{
						entered.Add(pair);
					}
				}
			}
			_contacts = contacts;
			foreach ((Collider2D a, Collider2D b) in entered)
			{
				if (a.isTrigger || b.isTrigger)
				{
					Send(a, "OnTriggerEnter2D", b);
					Send(b, "OnTriggerEnter2D", a);
				}
				else
				{
					Send(a, "OnCollisionEnter2D", new Collision2D(b));
					Send(b, "OnCollisionEnter2D", new Collision2D(a));
				}
			}
		}

		internal static List<Collider2D> Colliders(int layerMask)
		{
			var result = new List<Collider2D>();
			foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>())
			{
				if (collider.InSimulation && (layerMask & (1 << collider.gameObject.layer)) != 0)
				{
					result.Add(collider);
				}
			}
			return result;
		}

		// World AABB of a box (center, size) scaled, turned by angle degrees about z and moved to position.
		internal static void BoxBounds(Vector3 position, float angle, Vector3 scale, Vector3 center, Vector3 size, out Vector3 min, out Vector3 max)
		{
			float radians = angle * MathF.PI / 180f;
			float cos = MathF.Cos(radians);
			float sin = MathF.Sin(radians);
			float cx = center.x * scale.x;
			float cy = center.y * scale.y;
			float px = position.x + cx * cos - cy * sin;
			float py = position.y + cx * sin + cy * cos;
			float pz = position.z + center.z * scale.z;
			float hx = Math.Abs(size.x * scale.x) / 2f;
			float hy = Math.Abs(size.y * scale.y) / 2f;
			float hz = Math.Abs(size.z * scale.z) / 2f;
			float ex = Math.Abs(hx * cos) + Math.Abs(hy * sin);
			float ey = Math.Abs(hx * sin) + Math.Abs(hy * cos);
			min = new Vector3(px - ex, py - ey, pz - hz);
			max = new Vector3(px + ex, py + ey, pz + hz);
		}

		// Narrows [enter, exit] to where the ray is within [min, max] along one axis; false once empty.
		internal static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
		{
			if (direction == 0f)
			{
				return origin >= min && origin <= max;
			}
			float a = (min - origin) / direction;
			float b = (max - origin) / direction;
			enter = Math.Max(enter, Math.Min(a, b));
			exit = Math.Min(exit, Math.Max(a, b));
			return enter <= exit;
		}

		// Sweeps a box of half extents (halfX, halfY) from origin; the nearest hit wins, one starting inside is at 0.
		private static RaycastHit2D Cast(Vector2 origin, float halfX, float halfY, Vector2 direction, float distance, int layerMask)
		{
			float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y);
			float dx = direction.x / length;
			float dy = direction.y / length;
			var best = new RaycastHit2D();
			foreach (Collider2D collider in Colliders(layerMask))
			{
				collider.GetBounds(out Vector3 min, out Vector3 max);
				float enter = float.NegativeInfinity;
				float exit = float.PositiveInfinity;
				if (!Slab(origin.x, dx, min.x - halfX, max.x + halfX, ref enter, ref exit)
					|| !Slab(origin.y, dy, min.y - halfY, max.y + halfY, ref enter, ref exit) || exit < 0f)
				{
					continue;
				}
				float hitDistance = Math.Max(enter, 0f);
				if (hitDistance > distance || (best.collider != null && hitDistance >= best.distance))
				{
					continue;
				}
				float x = origin.x + dx * hitDistance;
				float y = origin.y + dy * hitDistance;
				best = new RaycastHit2D
				{
					collider = collider,
					point = new Vector2(Math.Clamp(x, min.x, max.x), Math.Clamp(y, min.y, max.y)),
					distance = hitDistance
				};
			}
			return best;
		}

		private static bool Overlaps(Vector3 minA, Vector3 maxA, Vector3 minB, Vector3 maxB)
		{
			return minA.x < maxB.x && minB.x < maxA.x && minA.y < maxB.y && minB.y < maxA.y;
		}

		// Unity sends contact messages to the collider's object and to its body's object when that differs.
		private static void Send(Collider2D receiver, string message, object argument)
		{
			receiver.gameObject.SendMessageInternal(message, argument);
			Rigidbody2D body = receiver.AttachedBody;
			if (body != null && body.gameObject != receiver.gameObject)
			{
				body.gameObject.SendMessageInternal(message, argument);
			}
		}
	}
}
