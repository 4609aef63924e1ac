// A plain stand-in for the Unity engine, written from what the scripts in src/ call.
// There is no renderer, physics or sound device: sprites and clips are placeholders that carry a
// name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    // Covers the 1x1 square centred on its object's position.
    public class Collider2D : Component
    {
    }

    // The velocity is kept; nothing moves the body.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Animator : Component
    {
        // Made on first use, so a copy made by Instantiate never shares its parameters.
        private Dictionary<string, bool> parameters;

        public void SetBool(string name, bool value)
        {
            if (parameters == null) { parameters = new Dictionary<string, bool>(); }
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return parameters != null && parameters.TryGetValue(name, out value) && value;
        }
    }

    public class AudioSource : Component
    {
        // The names of the clips played, in order.
        public static readonly List<string> played = new List<string>();

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("sound: " + clip.name);
            played.Add(clip.name);
        }
    }

    public class Camera
    {
        public static readonly Camera main = new Camera();

        // One screen pixel is one world unit.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            foreach (GameObject go in Engine.sceneObjects)
            {
                Collider2D collider = go.GetComponent<Collider2D>();
                Vector3 centre = go.transform.position;
                if (go.activeSelf && collider != null && System.Math.Abs(point.x - centre.x) <= 0.5f && System.Math.Abs(point.y - centre.y) <= 0.5f)
                {
                    return collider;
                }
            }
            return null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
