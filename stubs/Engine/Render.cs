// Stand-in for the Unity engine's rendering as plain data: Camera (projection), Renderer, Material, TrailRenderer, ParticleSystem, Animation, Animator, GUILayout.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        // first enabled camera on an active scene object tagged MainCamera
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.LiveObjects())
                    if (g.tag == "MainCamera")
                        foreach (Component c in g.components)
                            if (c is Camera cam && cam.enabled) return cam;
                return null;
            }
        }

        // screen pixels (z = distance in front of the camera) to world, looking along the camera's forward
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float aspect = (float)Screen.width / Screen.height, h = p.z * (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 local = new Vector3((p.x / Screen.width * 2f - 1f) * h * aspect, (p.y / Screen.height * 2f - 1f) * h, p.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material() { name = "Material"; }
        public Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string property, Color c) { colors[property] = c; }
        public Color GetColor(string property) { Color c; return colors.TryGetValue(property, out c) ? c : Color.white; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        [System.NonSerialized] bool own;   // not copied by Instantiate: a clone makes its own copy too

        // like Unity: the first access gives this renderer its own copy of the shared material
        public Material material
        {
            get
            {
                if (!own || sharedMaterial == null) { sharedMaterial = new Material(sharedMaterial ?? new Material()); own = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; own = true; }
        }
    }

    public class TrailRenderer : Renderer { }

    public class ParticleSystem : Component { }

    public class Animation : Behaviour
    {
        public bool Play() { return true; }
    }

    public class Animator : Behaviour { }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void Label(string text) { }
    }
}
