// Stands in for the Unity engine: the components that the scripts use. No physics, rendering or sound.
namespace UnityEngine
{
    /// <summary>
    /// Bare component fields; AddForce adds straight to velocity, unlike Unity, which scales by
    /// mass.
    /// </summary>
    public class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        public void AddForce(Vector3 force) { velocity = velocity + force; }

        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }
}
