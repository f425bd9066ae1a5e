// Stand-in for the Unity engine, not Unity's own code: the components, input, settings and attributes
// that the scripts call. No gravity, no contacts, no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        internal static float time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        /// <summary>
        /// Pushes away from the point, lowered by upwardsModifier, weaker with distance and not at
        /// all beyond the radius; applied as a force over this step.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float distance = Vector3.Distance(position, explosionPosition);
            if (distance > explosionRadius)
                return;
            Vector3 away = (position - explosionPosition + new Vector3(0, upwardsModifier, 0)).normalized;
            velocity = velocity + away * (explosionForce * (1 - distance / explosionRadius) * Time.deltaTime / mass);
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Unlike Unity, which tests each collider's shape against the sphere and skips disabled
        /// colliders, this stub returns every collider of any active object whose position lies
        /// within the radius, even one whose enabled flag is false.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            GameObject.scene.Where(g => g.activeInHierarchy && Vector3.Distance(g.transform.position, position) <= radius)
                .SelectMany(g => g.components.OfType<Collider>()).ToArray();
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class MeshCollider : Collider
    {
    }

    public class Renderer : Component
    {
        public Material material;
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material
    {
        public Color color;
    }

    public class Animator : Behaviour
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Collision
    {
        /// <summary>
        /// For the host: a contact with the other object.
        /// </summary>
        public Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public static class Input
    {
        static bool held, heldBefore;

        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// The button argument is ignored here, so every button reads as the one finger the host
        /// presses, unlike Unity, which tracks each button apart.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => held && !heldBefore;

        public static bool GetMouseButtonUp(int button) => !held && heldBefore;

        /// <summary>
        /// For the host: the finger goes down at a point in pixels.
        /// </summary>
        public static void Press(Vector3 at)
        {
            mousePosition = at;
            held = true;
        }

        public static void Release() => held = false;

        internal static void EndFrame() => heldBefore = held;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes here, unlike Unity, where these report the real display.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToViewportPoint(Vector3 position) =>
            new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are lost when the process ends, unlike Unity, which saves
        /// them to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>
        /// Not Android unless the host says so.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class Header : Attribute
    {
        public Header(string header)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
    }
}

namespace UnityEngine.Purchasing
{
}

namespace Facebook.Unity
{
}
