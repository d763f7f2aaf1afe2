// A stand-in for the Unity engine, written for this project's scripts: not the engine.
// The built-in components the scripts use; what is set or played is kept for the host to see.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Its velocity moves its object each physics step.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>A circle; when two start to overlap, OnTriggerEnter2D goes to the scripts of both objects.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public List<AudioClip> played { get; } = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Animator : Component
    {
        public List<string> triggers { get; } = new List<string>();

        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Behaviour
    {
    }
}
