// Stand-in for the Unity engine: cameras, animators, sound, particles, renderers and text. Nothing is
// drawn or heard; each keeps the state the scripts and the host read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5;
        public float fieldOfView = 60;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float half = orthographic ? orthographicSize : v.z * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
            var local = new Vector3((v.x - 0.5f) * 2 * half * aspect, (v.y - 0.5f) * 2 * half, v.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            var near = ScreenToWorldPoint(new Vector3(p.x, p.y, orthographic ? 0 : 1));
            return orthographic ? new Ray(near, transform.rotation * Vector3.forward) : new Ray(transform.position, near - transform.position);
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>An animation event: after trigger or state X, in T seconds, send message M.</summary>
        [Serializable]
        public class Clip
        {
            public string state;
            public float time;
            public string message;
        }

        public List<Clip> clips = new List<Clip>();
        public string state = "Entry";
        float stateTime;
        bool sent;
        static Dictionary<int, string> hashes = new Dictionary<int, string>();

        /// <summary>Called by the scene: gives the animator a clip.</summary>
        public Animator AddClip(string state, float time, string message)
        {
            clips.Add(new Clip { state = state, time = time, message = message });
            return this;
        }

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char c in name) hash = hash * 31 + c;
            hashes[hash] = name;
            return hash;
        }

        /// <summary>
        /// Here a trigger jumps straight to the state of the same name and restarts its clock,
        /// while Unity's SetTrigger only sets a parameter that the controller's transitions may
        /// consume.
        /// </summary>
        public void SetTrigger(string name) { Play(name); }
        public void SetTrigger(int id) { Play(hashes[id]); }

        public void Play(string stateName)
        {
            state = stateName;
            stateTime = 0;
            sent = false;
        }

        internal void Advance(float dt)
        {
            stateTime += dt;
            var clip = clips.FirstOrDefault(c => c.state == state);
            if (clip != null && !sent && stateTime >= clip.time)
            {
                sent = true;
                gameObject.SendMessage(clip.message);
            }
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1;
        public int priority = 128;
        /// <summary>
        /// Play sets this and only Stop clears it, so it stays true after a non-looping clip would
        /// have ended, unlike Unity.
        /// </summary>
        public bool isPlaying;

        internal override void Wake() { if (playOnAwake && clip != null) Play(); }

        public void Play()
        {
            isPlaying = true;
            Engine.sounds.Add(clip.name);
        }

        public void PlayOneShot(AudioClip clip) { Engine.sounds.Add(clip.name); }
        public void Stop() { isPlaying = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.sounds.Add(clip.name); }
    }

    public class ParticleSystem : Component
    {
        public float duration = 1;
        public bool playOnAwake = true;
        float end = float.MinValue;

        internal override void Wake() { if (playOnAwake) Play(); }
        public void Play() { end = Time.time + duration; }
        /// <summary>
        /// IsAlive turns false at once here, while in Unity stopped particles still live out their
        /// lifetimes.
        /// </summary>
        public void Stop() { end = Time.time; }
        public bool IsAlive() { return Time.time < end; }
    }

    /// <summary>The legacy particle emitter: nothing is drawn, so an emit leaves no trace.</summary>
    public class ParticleEmitter : Component
    {
        public void Emit() { }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, where Unity returns null for a shader it can't find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
        public static int PropertyToID(string name) { return Animator.StringToHash(name); }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material(Shader shader) { }
    }

    public class MaterialPropertyBlock
    {
        internal Dictionary<int, object> values = new Dictionary<int, object>();
        public void SetColor(string name, Color value) { values[Shader.PropertyToID(name)] = value; }
        public void SetFloat(int nameID, float value) { values[nameID] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        Dictionary<int, object> block = new Dictionary<int, object>();

        public void GetPropertyBlock(MaterialPropertyBlock dest) { dest.values = new Dictionary<int, object>(block); }
        public void SetPropertyBlock(MaterialPropertyBlock properties) { block = new Dictionary<int, object>(properties.values); }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }
}
