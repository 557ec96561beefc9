// Stand-in for Unity (UnityEngine): not Unity. The components the scripts hold state in: renderers,
// animators, particles, audio, the camera and plain 2D and 3D colliders. Nothing is drawn or simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class MeshRenderer : Renderer
    {
    }

    // Remembers what was set.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public readonly List<string> triggers = new List<string>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            integers.TryGetValue(name, out value);
            return value;
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    // Alive from Play until Stop or until its duration has passed.
    public class ParticleSystem : Component
    {
        public float duration = 5;
        bool playing;
        double playedAt;

        public void Play()
        {
            playing = true;
            playedAt = Engine.now;
        }

        public void Stop()
        {
            playing = false;
        }

        public bool isPlaying
        {
            get { return playing && Engine.now < playedAt + duration; }
        }

        public bool IsAlive(bool withChildren)
        {
            return isPlaying || withChildren && transform.children
                .Select(child => child.GetComponent<ParticleSystem>()).Any(system => system != null && system.IsAlive(true));
        }
    }

    public class AudioSource : Behaviour
    {
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // The screen maps one unit to one world unit.
    public class Camera : Behaviour
    {
        public float aspect = 1;

        // The scene's main camera: the first on an active object.
        public static Camera main
        {
            get { return Engine.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    // Bounds around the transform's position, with no offset.
    public abstract class Collider : Behaviour
    {
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        public override Bounds bounds
        {
            get { return new Bounds(transform.position, size); }
        }
    }

    // 2D bounds lie flat, at z 0.
    public abstract class Collider2D : Collider
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override Bounds bounds
        {
            get { return new Bounds(new Vector3(transform.position.x, transform.position.y, 0), size); }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        public override Bounds bounds
        {
            get { return new Bounds(new Vector3(transform.position.x, transform.position.y, 0), new Vector3(radius * 2, radius * 2, 0)); }
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return (Collider2D)Engine.ColliderAt(point, true);
        }
    }

    // Contacts are delivered by the host, naming the other object.
    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }
}
