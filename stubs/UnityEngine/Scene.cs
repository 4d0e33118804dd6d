// Stand-in for the Unity engine (not Unity itself): camera, 2D colliders and ray casts, renderers,
// text, sprites and sounds as named blank placeholders. Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main => Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();
        // the screen counts world units from the camera's centre
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
    }

    public class Collider2D : Behaviour
    {
        internal virtual Vector2 extent => Vector2.zero;
        internal bool Contains(Vector2 p) =>
            Math.Abs(p.x - transform.position.x) <= extent.x / 2 && Math.Abs(p.y - transform.position.y) <= extent.y / 2;
        internal bool Overlaps(Collider2D other) =>
            Math.Abs(other.transform.position.x - transform.position.x) < (extent.x + other.extent.x) / 2 &&
            Math.Abs(other.transform.position.y - transform.position.y) < (extent.y + other.extent.y) / 2;
    }

    // a box of its size around its transform
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 extent => size;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        // with a zero direction: the enabled collider of an active object under the point
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (var o in Engine.objects)
            {
                var c = o.GetComponent<Collider2D>();
                if (o.activeInHierarchy && c != null && c.enabled && c.Contains(origin)) return new RaycastHit2D { collider = c };
            }
            return new RaycastHit2D();
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        // what it played, with the volume of each
        public readonly List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add((clip, volumeScale));
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}
