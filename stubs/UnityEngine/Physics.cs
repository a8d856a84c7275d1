// Stand-in for the Unity engine (UnityEngine): colliders and rigidbodies holding their fields. Physics is not
// simulated: the engine never calls OnTrigger*/OnCollision*.
namespace UnityEngine
{
    public enum CollisionDetectionMode
    {
        Discrete = 0
    }

    public class Collider : Component
    {
        [SerializeField] private bool mEnabled = true;

        public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
        // Colliders have no shape here: their bounds are the point at the object's position.
        public Vector3 ClosestPointOnBounds(Vector3 position) { return transform.position; }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1f;
        public CollisionDetectionMode collisionDetectionMode { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
    }

    public struct LayerMask
    {
        private static readonly string[] sLayers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < sLayers.Length; i++)
            {
                if (sLayers[i].Length > 0 && sLayers[i] == layerName) return i;
            }
            return -1;
        }
    }
}
