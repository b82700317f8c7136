// Stand-in for the Unity engine: Transform, with parent and children (scale is not kept).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// World position here adds only the parent's position and rotation. Unity also applies the
	/// parent's scale, so results match Unity only while every ancestor has unit scale.
	/// </summary>
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();

		private Transform _parent;

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return _parent ? _parent.position + _parent.rotation * localPosition : localPosition; }
			set { localPosition = _parent ? Quaternion.Inverse(_parent.rotation) * (value - _parent.position) : value; }
		}

		public Quaternion rotation
		{
			get { return _parent ? _parent.rotation * localRotation : localRotation; }
			set { localRotation = _parent ? Quaternion.Inverse(_parent.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public void LookAt(Vector3 worldPosition)
		{
			if (worldPosition != position)
			{
				rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
			}
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : TransformDirection(translation);
		}

		public void Translate(Vector3 translation)
		{
			Translate(translation, Space.Self);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
	}
}
