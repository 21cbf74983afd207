// Stand-in for the Unity engine: the built-in components, with no renderer, physics or audio device behind them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1;
        /// <summary>
        /// Changes velocity at once, by one 0.02 s step of the force; Unity applies the force
        /// during the next physics step.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force / mass * 0.02f;
    }

    public class Collider : Component { }
    public class Collider2D : Component { }

    public class CapsuleCollider : Collider
    {
        public float height { get; set; } = 2;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    // What the host sends with OnCollisionEnter/Stay.
    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        // Against the axis-aligned boxes of the active BoxColliders; the nearest hit wins.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            float best = float.PositiveInfinity;
            foreach (var box in Host.SceneComponents().OfType<BoxCollider>())
            {
                Vector3 c = box.transform.position + box.center;
                float near = 0, far = float.PositiveInfinity;
                int axis = -1;
                for (int a = 0; a < 3 && near <= far; a++)
                {
                    float o = ray.origin[a], d = ray.direction[a], lo = c[a] - box.size[a] / 2, hi = c[a] + box.size[a] / 2;
                    if (System.Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) near = float.PositiveInfinity; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    if (System.Math.Min(t1, t2) > near) { near = System.Math.Min(t1, t2); axis = a; }
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near > far || near >= best || axis < 0) continue;
                best = near;
                float s = ray.direction[axis] > 0 ? -1 : 1;
                hit.point = ray.origin + ray.direction * near;
                hit.normal = new Vector3(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0);
            }
            return best < float.PositiveInfinity;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public float orthographicSize { get; set; } = 5;
        public static Camera main => Host.SceneComponents().OfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)System.Math.Tan(fieldOfView * System.Math.PI / 360), aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        /// <summary>
        /// Any name gives a shader, created on first use and reused after that; Unity's Shader.Find
        /// returns null for a name it can't find.
        /// </summary>
        public static Shader Find(string name) => shaders.TryGetValue(name, out var s) ? s : shaders[name] = new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material(Shader shader) { this.shader = shader; }
        public Shader shader { get; set; }
        public Color color { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials { get; set; } = new Material[0];
        /// <summary>
        /// Reading material returns the shared material itself; Unity makes a copy for this
        /// renderer on first access.
        /// </summary>
        public Material material { get => sharedMaterials.FirstOrDefault(); set => sharedMaterials = new[] { value }; }
    }

    public static class Resources
    {
        // Inactive objects and prefabs too.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object =>
            Host.scene.SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    // A source that doesn't loop stops once its clip's length has played, in unscaled time.
    public class AudioSource : Behaviour
    {
        float played;
        bool paused;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip == null) return;
            played = 0;
            paused = false;
            isPlaying = true;
        }

        public void Pause() { paused |= isPlaying; isPlaying = false; }

        // Resumes only a source that Pause stopped, from where it was.
        public void UnPause() { isPlaying |= paused; paused = false; }

        internal void Tick(float seconds)
        {
            if (!isPlaying || loop) return;
            played += seconds;
            if (played >= clip.length) isPlaying = false;
        }
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public float speed { get; set; } = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();
        public AnimationState this[string name] => name != null && states.TryGetValue(name, out var s) ? s : null;

        public bool Play(string animation)
        {
            if (this[animation] == null) return false;
            playing = animation;
            return true;
        }

        /// <summary>
        /// Switches at once with no blending; Unity's CrossFade fades in over 0.3 seconds by
        /// default.
        /// </summary>
        public void CrossFade(string animation) => Play(animation);
        public bool IsPlaying(string name) => playing == name;
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; }
        public int fontSize { get; set; }
        public Material material { get; set; } = new Material(null);
    }

    public class GUITexture : Behaviour { }
}
