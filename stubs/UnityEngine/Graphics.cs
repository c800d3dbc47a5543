// Stand-in for the game engine's drawing, GUI, camera and sound parts. Nothing is drawn or played:
// textures, materials and clips are named blank placeholders, GUITexture knows its screen rect
// (viewport position plus pixelInset), GUILayer.HitTest finds the topmost one under a point, and
// GUI.DrawTexture calls are recorded for the frame so the host can print them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture() { }
        public Texture(string name) { this.name = name; }
    }
    public class Texture2D : Texture
    {
        public Texture2D(string name) : base(name) { }
    }
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }
    public class Material : Object
    {
        public Color color = Color.white;
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material(string name) { this.name = name; }
        public void SetFloat(string property, float value) { floats[property] = value; }
    }

    public class Renderer : Component
    {
        public Material material = new Material("Default");
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Only the GameObject's active state is checked, not the Camera's enabled flag,
                // unlike Unity, which returns the first enabled camera tagged MainCamera.
                foreach (GameObject go in Engine.Live())
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }
    }

    public class GUIElement : Behaviour { }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = Color.white;
        public Rect pixelInset;

        // Screen rect from the viewport position of the transform plus pixelInset; y counts from the bottom.
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
    }

    public class GUILayer : Behaviour
    {
        public GUIElement HitTest(Vector3 screenPosition)
        {
            GUITexture best = null;
            foreach (GameObject go in Engine.Live())
            {
                GUITexture g = go.GetComponent<GUITexture>();
                if (g == null || !g.enabled || !go.activeInHierarchy || !g.GetScreenRect().Contains(screenPosition)) continue;
                if (best == null || go.transform.position.z >= best.transform.position.z) best = g;
            }
            return best;
        }
    }

    public static class GUI
    {
        public static readonly List<string> draws = new List<string>();
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void DrawTexture(Rect position, Texture image)
        {
            string turn = matrix.rotation > 0.5f ? " turned " + matrix.rotation.ToString("0") : "";
            draws.Add((image == null ? "(none)" : image.name) + " at " + position + turn);
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            float c = Mathf.Cos(angle * Mathf.Deg2Rad), s = Mathf.Sin(angle * Mathf.Deg2Rad);
            Matrix4x4 t = new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c, m03 = pivot.x - c * pivot.x + s * pivot.y, m13 = pivot.y - s * pivot.x - c * pivot.y };
            GUI.matrix = t * GUI.matrix;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing plays, and isPlaying stays true until Stop is called, whereas in Unity a
        /// non-looping source stops playing by itself when its clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Empty in this stub, unlike Unity, which plays the clip through a temporary object at
        /// that position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
