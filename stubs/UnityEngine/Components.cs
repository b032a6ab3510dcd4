// Stand-in for the Unity engine (UnityEngine): renderers, audio, animator, camera, canvas, gizmos and
// the script attributes. Rendering and sound output are devices here: values are kept, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                var size = sprite == null ? Vector2.zero : new Vector2(sprite.rect.width, sprite.rect.height) / sprite.pixelsPerUnit;
                return new Bounds(transform.position, new Vector3(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y), 0));
            }
        }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];
        public float startWidth = 1;
        public Color startColor = Color.white, endColor = Color.white;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) => positions[index];
        public void SetPositions(Vector3[] newPositions)
        {
            for (int i = 0; i < newPositions.Length && i < positions.Length; i++) positions[i] = newPositions[i];
        }
    }

    public class AudioSource : Behaviour
    {
        float sourceVolume = 1;
        public float pitch = 1;
        public float volume { get => sourceVolume; set => sourceVolume = Mathf.Clamp01(value); }

        /// <summary>
        /// Only records the call in soundsPlayed; unlike Unity, no clip is played.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            StandInEngine.soundsPlayed.Add(gameObject.name + ": " + (clip == null ? "none" : clip.name));
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>The stand-in's own: the triggers set so far.</summary>
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                var o = StandInEngine.objects.Find(g => !g.destroyed && g.activeInHierarchy && g.tag == "MainCamera" && g.GetComponent<Camera>() != null);
                return o == null ? null : o.GetComponent<Camera>();
            }
        }

        // Orthographic: the screen spans 2*orthographicSize units high, centred on the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // The orthographic flag and rotation are ignored, so every camera maps as an unrotated
            // orthographic one, unlike Unity's perspective mapping.
            float aspect = (float)Screen.width / Screen.height;
            var p = transform.position;
            return new Vector3(
                p.x + (position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                p.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize,
                p.z + position.z);
        }
    }

    public class Canvas : Behaviour { }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is dropped, so AddComponent adds nothing for it, unlike Unity, which adds the
        /// required component too.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}
