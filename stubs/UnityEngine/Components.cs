// Stand-in for the Unity engine's built-in components and assets: camera, trigger colliders, animation, audio,
// sprites, texts and canvas. Nothing is drawn or heard: each holds what it is given and records what was played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Fixed at 720 by 1280 in this stub, unlike Unity, where pixelWidth and pixelHeight are
        /// per-camera properties that follow the actual screen or render target.
        /// </summary>
        public const int pixelWidth = 720, pixelHeight = 1280;
        public float orthographicSize = 5f;
        public Color backgroundColor;

        public static Camera main
        {
            get { GameObject go = GameObject.FindWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
        }

        /// <summary>Orthographic: the screen's middle is the camera's position, z is the distance in front of it.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2f * orthographicSize / pixelHeight;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - pixelWidth / 2f) * unit, c.y + (position.y - pixelHeight / 2f) * unit, c.z + position.z);
        }
    }

    /// <summary>A trigger box of the given size, scaled by the object's scale; only its x and y count.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class BoxCollider : Collider { }

    public class Collider2D : Component
    {
        public bool enabled = true;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        [NonSerialized] public List<string> played = new List<string>();
        [NonSerialized] public bool isPlaying;

        public bool Play() { return Play(clip == null ? "default" : clip.name); }

        public bool Play(string animation)
        {
            played.Add(animation);
            isPlaying = true;
            return true;
        }

        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        [NonSerialized] public List<string> played = new List<string>();
        [NonSerialized] public bool isPlaying;

        public void Play() { PlayDelayed(0f); }

        /// <summary>
        /// The delay is ignored here and the clip counts as playing at once, unlike Unity, which
        /// starts it after the given seconds.
        /// </summary>
        public void PlayDelayed(float delay)
        {
            played.Add(clip == null ? "default" : clip.name);
            isPlaying = true;
        }

        public void PlayOneShot(AudioClip clip) { played.Add(clip == null ? "default" : clip.name); }

        public void Pause() { isPlaying = false; }

        public void Stop() { isPlaying = false; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
        public bool flipX;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        /// <summary>
        /// Always returns true in this stub, unlike Unity, which returns false for a name that is
        /// not an exposed mixer parameter.
        /// </summary>
        public bool SetFloat(string name, float value) { parameters[name] = value; return true; }

        public bool GetFloat(string name, out float value) { return parameters.TryGetValue(name, out value); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}
