// Stands in for Unity's engine: renderers, materials, textures, sprites, the camera with its image
// effects, the screen, colliders and the pointer's ray. Only the members that the game and its host
// call; nothing is drawn, the host prints what would be seen.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(string name) : base(name) { }
    }

    public sealed class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public sealed class RenderTexture : Texture
    {
        internal List<string> effects = new List<string>();

        public RenderTexture() : base("RenderTexture") { }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly HashSet<string> keywords = new HashSet<string>();

        /// <summary>
        /// Kept apart from the colours set by SetColor, unlike Unity, where color reads and writes
        /// the "_Color" property.
        /// </summary>
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }

        public Material(string name) { this.name = name; }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            colors = new Dictionary<string, Color>(source.colors);
            keywords = new HashSet<string>(source.keywords);
        }

        public void SetColor(string property, Color value) { colors[property] = value; }

        public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : Color.black; }

        public void EnableKeyword(string keyword) { keywords.Add(keyword); }

        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
    }

    public class Renderer : Component
    {
        private Material shared;
        private bool owned;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial { get { return shared; } set { shared = value; owned = false; } }

        /// <summary>The renderer's own material: the first read copies the shared one.</summary>
        public Material material
        {
            get { OwnMaterial(); return shared; }
            set { shared = value; owned = true; }
        }

        /// <summary>Makes this renderer's own copy of its material (always, for an Instantiate copy).</summary>
        internal void OwnMaterial(bool always = false)
        {
            if (owned && !always) return;
            shared = new Material(shared ?? new Material("Default-Material"));
            owned = true;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; private set; }

        internal Collision(GameObject other) { gameObject = other; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider ? collider.transform : null; } }
    }

    public static class Physics
    {
        /// <summary>The ray from the pointer hits the pointed object while it is active and its collider enabled.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            // The ray argument is never read, unlike Unity, where its origin and direction decide
            // the hit; no point or distance is filled in.
            hitInfo = new RaycastHit();
            GameObject target = Engine.Pointed;
            Collider collider = target ? target.GetComponent<Collider>() : null;
            if (!collider || !collider.enabled || !target.activeInHierarchy) return false;
            hitInfo.collider = collider;
            return true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080, unlike Unity, where these give the current window or display
        /// size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;

        /// <summary>The active, enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.FindActive<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        private float Focal { get { return Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float z = p.z == 0 ? 1e-5f : p.z;
            return new Vector3(Screen.width * 0.5f + p.x * Focal / z, Screen.height * 0.5f + p.y * Focal / z, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = new Vector3((position.x - Screen.width * 0.5f) * position.z / Focal, (position.y - Screen.height * 0.5f) * position.z / Focal, position.z);
            return transform.position + transform.rotation * p;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 through = ScreenToWorldPoint(new Vector3(position.x, position.y, 1));
            return new Ray(transform.position, (through - transform.position).normalized);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public float planeDistance { get; set; } = 100;
    }

    public static class Graphics
    {
        /// <summary>Draws the source into the destination through the material: the destination keeps the chain of materials.</summary>
        public static void Blit(Texture source, RenderTexture destination, Material mat)
        {
            // Nothing is drawn, unlike Unity's Blit; only the names of the materials passed
            // through are recorded.
            destination.effects = new List<string>((source as RenderTexture)?.effects ?? new List<string>());
            if (mat != null) destination.effects.Add(mat.name);
        }
    }
}
