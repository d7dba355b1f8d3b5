// Stand-in for Unity 4's built-in components and assets (Animation, AudioSource, GUIText, GUITexture, Renderer,
// ParticleEmitter, Rigidbody, Camera, Collider, Texture, Font, AudioClip): they keep their state and do no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip lasts one second here, unlike Unity, where length is the clip's real
        /// duration.
        /// </summary>
        public float length = 1f;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public enum QueueMode
    {
        CompleteOthers
    }

    public class AnimationState
    {
        public float speed = 1f;
        public float length = 1f;
        internal float time;
        internal bool playing;
    }

    public sealed class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        List<string> queue = new List<string>();

        public AnimationState this[string name]
        {
            // An unknown name gets a fresh state here, while Unity's indexer gives null for a clip
            // the Animation lacks.
            get
            {
                AnimationState state;
                if (!states.TryGetValue(name, out state))
                    states[name] = state = new AnimationState();
                return state;
            }
        }

        public bool Play(string animation)
        {
            Stop();
            AnimationState state = this[animation];
            state.time = 0f;
            state.playing = true;
            return true;
        }

        public AnimationState PlayQueued(string animation, QueueMode queueMode)
        {
            if (!isPlaying)
                Play(animation);
            else
                queue.Add(animation);
            return this[animation];
        }

        public void Stop()
        {
            foreach (AnimationState state in states.Values)
                state.playing = false;
            queue.Clear();
        }

        public bool IsPlaying(string name)
        {
            AnimationState state;
            return states.TryGetValue(name, out state) && state.playing;
        }

        bool isPlaying
        {
            get
            {
                foreach (AnimationState state in states.Values)
                    if (state.playing)
                        return true;
                return false;
            }
        }

        internal void Advance(float deltaTime)
        {
            foreach (AnimationState state in states.Values)
            {
                if (!state.playing)
                    continue;
                state.time += deltaTime * state.speed;
                if (state.time >= state.length || state.time < 0f)
                    state.playing = false;
            }
            if (!isPlaying && queue.Count > 0)
            {
                string next = queue[0];
                queue.RemoveAt(0);
                List<string> rest = queue;
                Play(next);
                queue = rest;
            }
        }

        internal void CopyState()
        {
            Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> pair in states)
                copy[pair.Key] = new AnimationState { speed = pair.Value.speed, length = pair.Value.length, time = pair.Value.time, playing = pair.Value.playing };
            states = copy;
            queue = new List<string>(queue);
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        internal float playTime = -1f;

        public bool isPlaying
        {
            get { return playTime >= 0f; }
        }

        public void Play()
        {
            playTime = 0f;
        }

        public void Stop()
        {
            playTime = -1f;
        }

        /// <summary>
        /// Pause drops the play position here, as Stop does; Unity keeps it for UnPause.
        /// </summary>
        public void Pause()
        {
            playTime = -1f;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayerLoop.oneShots.Add(clip);
        }

        internal void Advance(float deltaTime)
        {
            if (playTime < 0f)
                return;
            playTime += deltaTime * (pitch == 0f ? 1f : System.Math.Abs(pitch));
            if (!loop && (clip == null || playTime >= clip.length))
                playTime = -1f;
        }
    }

    public sealed class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        public Vector2 pixelOffset;
    }

    public sealed class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public sealed class ParticleEmitter : Component
    {
        public bool emit = true;
        public float emitterVelocityScale;
        public float maxSize;
        public Vector3 worldVelocity;
    }

    public sealed class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            // Any active object with a Camera counts here; Unity wants an enabled camera tagged
            // MainCamera.
            get
            {
                foreach (GameObject gameObject in PlayerLoop.objects)
                    if (gameObject.activeInHierarchy && gameObject.GetComponent(typeof(Camera)) != null)
                        return (Camera)gameObject.GetComponent(typeof(Camera));
                return null;
            }
        }
    }

    public class Collider : Component
    {
        /// <summary>
        /// center and size sit on Collider here; in Unity they belong to BoxCollider.
        /// </summary>
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }
}
