// Stand-in for the Unity engine, not the engine: nothing animates, plays or renders here, so these
// components write one line of what would play.
using System;

namespace UnityEngine
{
    public class Animator : Component
    {
        public float speed = 1;

        public void SetTrigger(string name)
        {
            Console.WriteLine(gameObject.name + ": " + name);
        }
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine(gameObject.name + ": play");
        }

        public void Stop()
        {
            Console.WriteLine(gameObject.name + ": stop");
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            Console.WriteLine(gameObject.name + ": play");
        }
    }

    public class Renderer : Component
    {
        public string sortingLayerName;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    // A box of this size around the object's position.
    public class Collider2D : Component
    {
        public Vector2 size;
    }
}
