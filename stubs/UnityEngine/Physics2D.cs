// Stand-in for Unity's engine: plain 2D contacts. A collider is a circle of radius around its
// transform; each fixed step, two colliders that start to overlap send OnTriggerEnter2D (either is a
// trigger) or OnCollisionEnter2D to the scripts on both objects.
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider2D : Behaviour {
		public bool isTrigger { get; set; }
		public float radius { get; set; } = 0.5f;
	}

	public sealed class Collision2D {
		public GameObject gameObject { get; internal set; }
	}

	internal static class Physics2D {
		internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		internal static void Step (List<Behaviour> behaviours) {
			var colliders = behaviours.FindAll (b => b is Collider2D && b.isLive).ConvertAll (b => (Collider2D)b);
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					Vector3 d = a.transform.position - b.transform.position;
					float r = a.radius + b.radius;
					if (d.x * d.x + d.y * d.y > r * r) {
						touching.Remove ((a, b));
					} else if (touching.Add ((a, b))) {
						Send (a, b);
						Send (b, a);
					}
				}
		}

		static void Send (Collider2D self, Collider2D other) {
			if (self.isTrigger || other.isTrigger) Player.Send (self.gameObject, "OnTriggerEnter2D", other);
			else Player.Send (self.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
		}
	}
}
