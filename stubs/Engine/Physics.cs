// Stand-in for the Unity engine's physics components as plain data (no simulation): Rigidbody, ConstantForce, colliders, Collision.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public float maxAngularVelocity = 7f;
        public bool isKinematic;

        // no simulation: a force changes the velocity at once by force / mass
        public void AddForce(Vector3 force) { velocity += force / mass; }
        public void AddTorque(Vector3 torque)
        {
            angularVelocity += torque / mass;
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }
    }

    public class ConstantForce : Component
    {
        public Vector3 force;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class SphereCollider : Collider
    {
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
    }

    // made by the driver (stub-only constructor): what the other side of a contact sees
    public class Collision
    {
        public Collision(Collider collider, Vector3 point)
        {
            this.collider = collider;
            contacts = new ContactPoint[] { new ContactPoint { point = point } };
        }
        public Collider collider { get; private set; }
        public ContactPoint[] contacts { get; private set; }
    }
}
