// Stand-in for the Unity engine (not the real one): the built-in components the game uses.
using System;

namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class Material
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    /// <summary>Draws its object; each renderer has a material of its own.</summary>
    public class Renderer : Component
    {
        public Material material { get; private set; } = new Material();

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (Renderer)base.CloneFor(owner);
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    /// <summary>Moves its object by its velocity every fixed step; there is no gravity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    /// <summary>An upright box around the object's position, for contacts and touches.</summary>
    public class BoxCollider2D : Component
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }

        /// <summary>The other object of the contact.</summary>
        public GameObject gameObject { get; }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>There is no sound device: a clip played prints its name.</summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
    }

    /// <summary>The camera maps one screen unit to one world unit.</summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}
