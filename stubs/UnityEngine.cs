// A plain stand-in for the Unity engine, not Unity: the members that src/Assets calls.
using System.Reflection;

namespace UnityEngine;

public class Object
{
    bool destroyed;

    /// <summary>
    /// Unity defers destruction to the end of the frame; here the object is flagged and leaves the
    /// list at once.
    /// </summary>
    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
        GameObject.all.Remove(obj as GameObject);
    }

    public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
}

public class GameObject : Object
{
    public static List<GameObject> all = new();
    public string tag;
    public int layer;
    public List<Component> components = new();
    public Transform transform;

    public GameObject()
    {
        all.Add(this);
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    internal static List<T> All<T>() => all.SelectMany(o => o.components.OfType<T>()).ToList();

    public void SendMessage(string methodName, params object[] values)
    {
        BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        components.ForEach(c => c.GetType().GetMethod(methodName, any)?.Invoke(c, values));
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
    public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
}

public class MonoBehaviour : Component;

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    /// <summary>
    /// Fixed directions that ignore rotation, unlike Unity, where right and up turn with the
    /// transform.
    /// </summary>
    public Vector3 right => new Vector3(1, 0);
    public Vector3 up => new Vector3(0, 1);

    public Vector3 position
    {
        get => parent ? parent.position + localPosition : localPosition;
        set => localPosition = parent ? value - parent.position : value;
    }
}

public class Camera : Component
{
    /// <summary>
    /// Returns the first camera whatever its tag and throws when there is none, whereas Unity's
    /// Camera.main looks for the MainCamera tag and gives null.
    /// </summary>
    public static Camera main => GameObject.All<Camera>()[0];
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

public class PhysicsMaterial2D
{
    public float friction;
    public float bounciness;
}

public class HeaderAttribute(string header) : Attribute
{
    public string header = header;
}

public static class Time
{
    /// <summary>
    /// Fixed here, unlike Unity, where it is measured anew each frame.
    /// </summary>
    public static float deltaTime = 0.02f;
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public enum KeyCode
{
    Space, R, LeftArrow, RightArrow
}

public enum ForceMode2D
{
    Force, Impulse
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
}

public static class Input
{
    public static KeyCode[] held = [], last = [];
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => GetKey(key) && !last.Contains(key);
    /// <summary>
    /// axisName is ignored; Unity reads the named axis from its input settings.
    /// </summary>
    public static float GetAxisRaw(string axisName) => (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;

    public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
    {
        velocity += force * (mode == ForceMode2D.Force ? Time.deltaTime : 1);
    }
}

public class Collider2D : Component
{
    public Vector2 size = new Vector2(1, 1);
    public bool isTrigger;
    public PhysicsMaterial2D sharedMaterial;
}

public class CircleCollider2D : Collider2D;

public static class Physics2D
{
    // Every collider is a box of its size: those whose box, grown, holds the point.
    static List<Collider2D> Hits(Vector2 point, Vector2 grow) => GameObject.All<Collider2D>().FindAll(c => Mathf.Abs(point.x - c.transform.position.x) < c.size.x / 2 + grow.x && Mathf.Abs(point.y - c.transform.position.y) < c.size.y / 2 + grow.y);

    public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) => Hits(point, new Vector2(radius, radius)).Find(c => (layerMask >> c.gameObject.layer & 1) == 1);

    public static void Simulate(float step)
    {
        foreach (Rigidbody2D body in GameObject.All<Rigidbody2D>())
        {
            Collider2D box = body.GetComponent<Collider2D>();
            Transform t = body.transform;
            List<Collider2D> Touching(Vector3 at) => Hits(at, box.size * 0.5f).FindAll(c => c != box);
            int Moves(Vector3 move)
            {
                int free = Touching(t.position + move).Any(c => !c.isTrigger) ? 0 : 1;
                t.position += move * free;
                return free;
            }
            List<Collider2D> before = Touching(t.position);
            body.velocity.y -= 9.81f * body.gravityScale * step;
            body.velocity.x *= Moves(new Vector3(body.velocity.x * step, 0));
            body.velocity.y *= Moves(new Vector3(0, body.velocity.y * step));
            foreach (Collider2D trigger in Touching(t.position).Where(c => c.isTrigger).Except(before))
            {
                trigger.gameObject.SendMessage("OnTriggerEnter2D", box);
            }
        }
    }
}
