// Stand-in for the Unity engine, not Unity's code: box colliders, a raycast at a point and the one
// orthographic camera, at the origin with 5 world units from the centre to the top edge.
namespace UnityEngine {
	public class Collider2D : Behaviour {
		internal virtual bool Holds (Vector2 point) {
			return false;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);

		internal override bool Holds (Vector2 point) {
			Vector3 centre = transform.position, scale = transform.lossyScale;
			return Mathf.Abs (point.x - centre.x) <= Mathf.Abs (size.x * scale.x) / 2 && Mathf.Abs (point.y - centre.y) <= Mathf.Abs (size.y * scale.y) / 2;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		// With a zero direction: the enabled collider that holds the point, the one nearest the camera first.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			RaycastHit2D hit = new RaycastHit2D ();
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D> ())
				if (c.enabled && c.Holds (origin) && (hit.collider == null || c.transform.position.z < hit.collider.transform.position.z))
					hit.collider = c;
			return hit;
		}
	}

	public class Camera {
		const float halfHeight = 5;

		public static Camera main { get; } = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float unit = 2 * halfHeight / Screen.height;
			return new Vector3 ((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			float unit = 2 * halfHeight / Screen.height;
			return new Vector3 (position.x / unit + Screen.width / 2f, position.y / unit + Screen.height / 2f, 0);
		}
	}
}
