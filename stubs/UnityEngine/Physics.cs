// Stand-in for the Unity engine's physics, kept plain: BoxCollider boxes lie along the world axes, Raycast
// finds the nearest box a ray meets, and on each physics step boxes that start or stop overlapping, where one
// side has a Rigidbody, send OnCollisionEnter / OnCollisionExit to the scripts of both objects. No forces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component { public bool enabled = true; }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// Boxes ignore the transform's rotation and scale here, unlike Unity's BoxCollider, which
		/// turns and scales with its object.
		/// </summary>
		internal Vector3 min { get { return transform.position + center - size / 2; } }
		internal Vector3 max { get { return transform.position + center + size / 2; } }
	}

	/// <summary>
	/// velocity is only stored and nothing moves the body, whereas Unity moves a non-kinematic body
	/// by its velocity each physics step.
	/// </summary>
	public class Rigidbody : Component { public Vector3 velocity; }

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();

		static List<BoxCollider> Boxes()
		{
			return PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 a0 = a.min, a1 = a.max, b0 = b.min, b1 = b.max;
			return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
		}

		internal static void Step()
		{
			List<BoxCollider> boxes = Boxes();
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes[i].GetComponent<Rigidbody>() != null || boxes[j].GetComponent<Rigidbody>() != null) && Overlap(boxes[i], boxes[j]))
						now.Add(Tuple.Create(boxes[i], boxes[j]));
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Contact(pair, "OnCollisionEnter");
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Contact(pair, "OnCollisionExit");
			touching = now;
		}

		static void Contact(Tuple<BoxCollider, BoxCollider> pair, string message)
		{
			Tell(pair.Item1, pair.Item2, message);
			Tell(pair.Item2, pair.Item1, message);
		}

		static void Tell(BoxCollider self, BoxCollider other, string message)
		{
			if (self.gameObject.destroyed || other.gameObject.destroyed) return;
			foreach (MonoBehaviour b in self.GetComponents<MonoBehaviour>().Where(b => b.awoken))
				PlayerLoop.Send(b, message, new Collision { collider = other });
		}

		// The nearest box the ray meets, leaving out boxes the ray starts inside.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (BoxCollider box in Boxes())
			{
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
				Vector3 mn = box.min, mx = box.max;
				float[] lo = { mn.x, mn.y, mn.z }, hi = { mx.x, mx.y, mx.z };
				float enter = 0, exit = float.MaxValue;
				bool inside = true;
				for (int k = 0; k < 3 && enter <= exit; k++)
				{
					inside &= o[k] > lo[k] && o[k] < hi[k];
					if (dir[k] == 0) { if (o[k] < lo[k] || o[k] > hi[k]) exit = -1; continue; }
					float t0 = (lo[k] - o[k]) / dir[k], t1 = (hi[k] - o[k]) / dir[k];
					enter = Math.Max(enter, Math.Min(t0, t1));
					exit = Math.Min(exit, Math.Max(t0, t1));
				}
				if (inside || enter > exit || enter >= best) continue;
				best = enter;
				hitInfo = new RaycastHit { collider = box, distance = enter };
			}
			return hitInfo.collider != null;
		}
	}
}
