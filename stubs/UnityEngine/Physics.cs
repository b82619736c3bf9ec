// A stand-in for the Unity engine, so the game's scripts can run without it: bodies, boxes, line and
// ray casts and the camera. No physics solver: nothing moves by itself.
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float mass = 1;

        public void AddForce(Vector2 force) => velocity += force * (Time.fixedDeltaTime / mass);
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        // The stand-in's own: the box, centred on the object's position plus offset.
        public Vector2 offset, size = new Vector2(1, 1);

        internal Vector2 min => (Vector2)transform.position + offset - size * 0.5f;
        internal Vector2 max => (Vector2)transform.position + offset + size * 0.5f;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        // The first box on a layer in the mask that the segment touches.
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (var box in Engine.Live<Collider2D>())
                if ((layerMask & 1 << box.gameObject.layer) != 0 && Physics.Enter(start, end - start, box.min, box.max, out float t, out _) && t <= 1 && t < nearest)
                {
                    nearest = t;
                    hit.collider = box;
                }
            return hit;
        }
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName) => System.Array.IndexOf(Engine.layers, layerName);
    }

    public class Collider : Component
    {
        // The stand-in's own: the box, centred on the object's position plus center.
        public Vector3 center, size = new Vector3(1, 1, 1);
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
    }

    public static class Physics
    {
        // The nearest box that the ray enters, with the hit point and that face's normal.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (var box in Engine.Live<Collider>())
            {
                var centre = box.transform.position + box.center;
                if (Enter(ray.origin, ray.direction, centre - box.size * 0.5f, centre + box.size * 0.5f, out float t, out int axis) && axis >= 0 && t < nearest)
                {
                    nearest = t;
                    var normal = new Vector3();
                    normal[axis] = -Mathf.Sign(ray.direction[axis]);
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, normal = normal };
                }
            }
            return nearest < float.MaxValue;
        }

        // Where origin + t * direction, t >= 0, first meets the box, and on which axis it enters
        // (-1 when the origin lies inside).
        internal static bool Enter(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, out float t, out int axis)
        {
            t = 0;
            axis = -1;
            float exit = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (direction[i] == 0)
                {
                    if (origin[i] < min[i] || origin[i] > max[i])
                        return false;
                    continue;
                }
                float near = (min[i] - origin[i]) / direction[i], far = (max[i] - origin[i]) / direction[i];
                if (near > far)
                    (near, far) = (far, near);
                if (near > t)
                {
                    t = near;
                    axis = i;
                }
                exit = System.Math.Min(exit, far);
            }
            return t <= exit;
        }
    }

    public class Camera : Component
    {
        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // One screen pixel is one world unit from the camera's position, looking along +z.
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + new Vector3(pos.x, pos.y, 0), new Vector3(0, 0, 1));
    }
}
