// Stand-in for the Unity engine, not Unity's code: a transform with a parent, ordered children and
// world positions. Rotation is kept as an angle and not applied.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		internal float angle;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			// localPosition is kept, so the world position shifts, unlike Unity, whose parent
			// setter keeps the world position and changes the local one.
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		internal Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Vector3.Scale (parent.lossyScale, localPosition); }
			set {
				if (parent == null) {
					localPosition = value;
				} else {
					Vector3 offset = value - parent.position, scale = parent.lossyScale;
					localPosition = new Vector3 (offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
				}
			}
		}

		public Transform FindChild (string name) {
			return children.Find (child => child.name == name);
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public void Rotate (Vector3 eulerAngles) {
			angle += eulerAngles.z;
		}

		public void Translate (float x, float y, float z) {
			position = position + new Vector3 (x, y, z);
		}
	}
}
