// Stand-in for the Unity engine: Transform, the place of a GameObject in the hierarchy and in space.
// Local position, rotation and scale are kept; world values go through the parents (scale, then rotate, then move).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion localRotation
		{
			get { return localRot; }
			set { localRot = value; }
		}

		public Vector3 localScale
		{
			get { return localScl; }
			set { localScl = value; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		// Setting the parent keeps the world position, rotation and scale, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (value == parentTransform || value == this)
					return;
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = LossyScale();
				bool was = gameObject.activeInHierarchy;
				SetParentSilently(value);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.LossyScale();
				localScl = new Vector3(Divide(scale.x, ps.x), Divide(scale.y, ps.y), Divide(scale.z, ps.z));
				bool now = gameObject.activeInHierarchy;
				if (gameObject.destroyed || was == now)
					return;
				if (now)
					gameObject.OnActivated();
				else
					gameObject.OnDeactivated();
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// A child by name, or a descendant by path "a/b"; inactive ones too.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.children)
				{
					if (child.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		// Moves along the object's own axes.
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		// Turns about the object's own axes by Euler angles in degrees.
		public void Rotate(Vector3 eulerAngles)
		{
			localRot = localRot * Quaternion.Euler(eulerAngles);
		}

		// Turns the forward axis towards the target.
		public void LookAt(Transform target)
		{
			Vector3 forward = target.position - position;
			if (forward.sqrMagnitude > 0f)
				rotation = Quaternion.LookRotation(forward);
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localRot * Vector3.Scale(localScl, point) + localPos;
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			p = Inverse(localRot) * (p - localPos);
			return new Vector3(Divide(p.x, localScl.x), Divide(p.y, localScl.y), Divide(p.z, localScl.z));
		}

		// World space to this object's space: an affine map, read off from the images of the origin and the axes.
		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Vector3 o = InverseTransformPoint(Vector3.zero);
				Vector3 x = InverseTransformPoint(Vector3.right) - o;
				Vector3 y = InverseTransformPoint(Vector3.up) - o;
				Vector3 z = InverseTransformPoint(Vector3.forward) - o;
				Matrix4x4 m = Matrix4x4.identity;
				m.m00 = x.x; m.m01 = y.x; m.m02 = z.x; m.m03 = o.x;
				m.m10 = x.y; m.m11 = y.y; m.m12 = z.y; m.m13 = o.y;
				m.m20 = x.z; m.m21 = y.z; m.m22 = z.z; m.m23 = o.z;
				return m;
			}
		}

		internal Transform rootTransform
		{
			get { return parentTransform == null ? this : parentTransform.rootTransform; }
		}

		internal void SetParentSilently(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		internal Vector3 LossyScale()
		{
			Vector3 s = parentTransform == null ? Vector3.one : parentTransform.LossyScale();
			return Vector3.Scale(s, localScl);
		}

		static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		static float Divide(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}
	}
}
