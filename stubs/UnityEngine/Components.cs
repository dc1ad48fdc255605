// Stand-in for the engine's built-in components and assets (Camera, Animation, Animator, AudioSource,
// Rigidbody, colliders, renderers, GUITexture, HingeJoint, clips, textures), written from this project's
// callers. Nothing is drawn or simulated: animation states advance by the host's delta time, a
// Rigidbody only keeps velocity and moves when told, audio only records what plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>()
                    .FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
            }
        }

        public static Camera mainCamera { get { return main; } }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public string name;
        public float time, length, speed = 1;
        internal bool playing;
    }

    /// <summary>Holds clips; CrossFade starts a state that is not playing from 0; the host advances it.</summary>
    public class Animation : Behaviour
    {
        public List<AnimationClip> clips = new List<AnimationClip>();
        public AnimationClip clip;
        public AnimationCullingType cullingType;
        [NonSerialized] Dictionary<string, AnimationState> states;

        public void AddClip(AnimationClip clip, string newName) { clip.name = newName; clips.Add(clip); states = null; }

        Dictionary<string, AnimationState> States
        {
            get
            {
                if (states == null)
                    states = clips.ToDictionary(c => c.name, c => new AnimationState { name = c.name, length = c.length });
                return states;
            }
        }

        public AnimationState this[string name] { get { return States.TryGetValue(name, out var s) ? s : null; } }

        /// <summary>
        /// Switches at once, stopping all other states now, where Unity fades over time.
        /// </summary>
        public void CrossFade(string name)
        {
            var state = this[name];
            if (state == null) return;
            foreach (var other in States.Values.Where(s => s != state)) other.playing = false;
            if (!state.playing) { state.time = 0; state.playing = true; }
        }

        public bool IsPlaying(string name) { var s = this[name]; return s != null && s.playing; }

        internal void Advance(float deltaTime)
        {
            if (!enabled || !gameObject.activeInHierarchy) return;
            foreach (var s in States.Values.Where(s => s.playing))
            {
                s.time += deltaTime * s.speed;
                // Wrap modes are ignored: each state stops at its end and keeps its time at its
                // length; in Unity a looping state goes on and a Once state rewinds to 0.
                if (s.time >= s.length) { s.time = s.length; s.playing = false; }
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public int GetInteger(string name) { return integers.TryGetValue(name, out var v) ? v : 0; }
        public void SetInteger(string name, int value) { integers[name] = value; }
    }

    public class AudioClip : Object { }

    /// <summary>Plays nothing: it records the clip and whether it is playing.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1, volume = 1, panLevel = 1;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true past the clip's end, until Stop, unlike Unity.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public float mass = 1;
        public void AddForce(Vector3 force) { velocity += force * (Time.fixedDeltaTime / mass); }
        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    public class HingeJoint : Component
    {
        public Rigidbody connectedBody;
    }

    public class CharacterController : Component { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        /// <summary>
        /// Tests pixelInset only; Unity's rect for the element also uses the object's position and
        /// scale.
        /// </summary>
        public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
    }
}
