// Stand-in for Unity's engine: physics, rendering, sound and input members that the game's scripts
// use. Nothing is drawn or heard: rendering values are plain values, and each clip that starts
// writes one line.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime => Engine.deltaTime;
        public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelLoadTime);
    }

    public static class Input
    {
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out float value) ? value : 0;

        public static bool GetButtonDown(string buttonName) => Engine.down.Contains(buttonName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        /// <summary>
        /// The box is tested at its world position with its plain size, ignoring the object's scale
        /// and rotation, unlike Unity's BoxCollider2D, which takes both into account.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.position + (Vector3)offset, size);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => Engine.Colliders().Where(c =>
        {
            Bounds b = c.bounds;
            var closest = new Vector3(Math.Clamp(point.x, b.min.x, b.max.x), Math.Clamp(point.y, b.min.y, b.max.y));
            return Vector3.Distance(closest, point) <= radius;
        }).ToArray();

        /// <summary>
        /// The angle argument is ignored and the box stays axis-aligned, unlike Unity, which
        /// rotates the query box by that many degrees.
        /// </summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle) =>
            Engine.Colliders().Where(c => Engine.Overlap(c.bounds, new Bounds(point, size))).ToArray();
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        Material ownMaterial;

        public Material material => ownMaterial ?? (ownMaterial = new Material());
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponents<Camera>().FirstOrDefault(c => c.enabled);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            Started(clip);
        }

        public void Stop() => isPlaying = false;

        public void PlayDelayed(float delay) => Engine.StartCoroutine(this, PlayAfter(delay));

        IEnumerator PlayAfter(float delay)
        {
            yield return new WaitForSeconds(delay);
            Play();
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Started(clip);

        static void Started(AudioClip clip)
        {
            if (clip != null)
            {
                Console.WriteLine("Sound: " + clip.name);
            }
        }
    }

    // The editor's drawing: nothing to do here.
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public struct ParticleCollisionEvent
    {
    }
}
