// Stand-in for Unity's built-in components and assets (not the engine): renderers, camera,
// animator, particle system, 2D bodies and colliders, materials, textures and sprites. They keep
// what the scripts set and draw nothing; Physics2D queries find nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Behaviour
    {
        internal bool visible;
        Material shared;

        public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer { }

    /// <summary>Its view is 12.8 x 7.2 units around its position.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
                return null;
            }
        }
    }

    public class Animator : Behaviour
    {
        internal string state;

        public void Play(string stateName) { state = stateName; }
    }

    /// <summary>Alive while playing; it plays from its start until stopped.</summary>
    public class ParticleSystem : Component
    {
        bool playing = true;

        public bool enableEmission { get; set; } = true;
        public Color startColor { get; set; } = Color.white;

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>().Append(this).Distinct() : new[] { this };
        }

        public void Play(bool withChildren = true) { foreach (ParticleSystem p in Systems(withChildren)) p.playing = true; }
        public void Stop(bool withChildren = true) { foreach (ParticleSystem p in Systems(withChildren)) p.playing = false; }
        public bool IsAlive(bool withChildren = true) { return Systems(withChildren).Any(p => p.playing); }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;
        public bool isKinematic { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public bool usedByEffector { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
    }

    /// <summary>The 3D box the UI buttons use.</summary>
    public class BoxCollider : Behaviour
    {
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);
        public Vector3 center { get; set; }
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other) { collider = other; }

        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; }
        public Vector2 point { get; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) { return new RaycastHit2D(); }
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask) { return new RaycastHit2D[0]; }
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) { return null; }
    }

    public class Material : Object
    {
        internal Texture texture;
        internal Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Vector2 mainTextureOffset { get; set; }

        public void SetTexture(int nameID, Texture value) { texture = value; }
        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
    }
}
