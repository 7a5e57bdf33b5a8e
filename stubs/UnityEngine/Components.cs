// Stand-in for Unity's Camera, SpriteRenderer, Sprite, AudioSource, AudioClip and ParticleSystem:
// they keep their state; nothing is drawn or played.
namespace UnityEngine
{
    /// <summary>Orthographic: the screen's height spans 2 × orthographicSize world units.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        float Scale => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * Scale, c.y + (p.y - Screen.height / 2f) * Scale, p.z + c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) / Scale + Screen.width / 2f, (p.y - c.y) / Scale + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    /// <summary>Its modules write through to the system, as in Unity.</summary>
    public class ParticleSystem : Component
    {
        public float startSpeed = 5;
        public bool loop = true, emitting = true;
        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public float startSpeed { get => system.startSpeed; set => system.startSpeed = value; }
            public bool loop { get => system.loop; set => system.loop = value; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }
}
