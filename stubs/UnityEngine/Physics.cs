// Stand-in for the Unity engine: sphere colliders, a character controller on the ground plane y = 0,
// ray tests, renderers and particle systems.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        // A move that ends at or below the ground stops on it.
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }

    public class Collision
    {
        internal Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        // The nearest collider the ray meets within maxDistance, leaving out any that holds its origin.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (Collider c in Engine.Live<Collider>())
            {
                Vector3 toCentre = c.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction), r2 = c.radius * c.radius;
                float aside = toCentre.sqrMagnitude - along * along;
                if (toCentre.sqrMagnitude <= r2 || along < 0 || aside > r2) continue;
                float distance = along - MathF.Sqrt(r2 - aside);
                if (distance <= maxDistance)
                {
                    maxDistance = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Renderer : Component
    {
        // Set by the host: whether a camera sees it.
        public bool isVisible;
    }

    public class ParticleSystem : Component { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
