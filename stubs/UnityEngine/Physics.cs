// Stand-in for the Unity engine's physics, plain: bodies keep their settings and velocities, and
// collisions come from Host.Collide. Nothing is simulated.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Bodies only store their settings. AddForce adds force over mass to velocity at once, like
	/// Unity's Impulse mode rather than its default mode, and AddForceAtPosition adds no torque.
	/// </summary>
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddForce(Vector3 force) { velocity += force / mass; }
		public void AddTorque(Vector3 torque) { angularVelocity += torque / mass; }
		public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
		public void Sleep() { velocity = angularVelocity = Vector3.zero; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public class Collision
	{
		/// <summary>The other object's collider.</summary>
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
	}
}
