// Stand-in for the Unity engine: the transform. Positions are world positions; moving a parent moves
// its children by the same step. Scale and rotation are kept per object.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		private Vector3 worldPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
				parentTransform = value;
				if (!ReferenceEquals(value, null)) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 step = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position = child.position + step;
			}
		}

		public void Translate(Vector3 translation) { position = position + translation; }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
	}
}
