// Stand-in for Unity's rendering, audio and animation components and assets (UnityEngine.dll).
// Nothing is drawn or heard: sounds are reported as lines, animations are placeholders.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                foreach (GameObject o in Engine.objects)
                    if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        float tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
        float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 local = new Vector3((2 * p.x / Screen.width - 1) * tan * aspect * p.z, (2 * p.y / Screen.height - 1) * tan * p.z, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((local.x / (local.z * tan * aspect) + 1) * Screen.width / 2, (local.y / (local.z * tan) + 1) * Screen.height / 2, local.z);
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public override string ToString() { return "Material " + color + (mainTexture ? " texture " + mainTexture.name : ""); }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
            Array.Fill(pixels, Color.white);
        }

        int Index(int x, int y) { return ((y % height + height) % height) * width + (x % width + width) % width; }
        public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }
        public void SetPixel(int x, int y, Color color) { pixels[Index(x, y)] = color; }
    }

    public class Renderer : Component
    {
        /// <summary>A unit cube placed and scaled by the transform.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                // Unity's bounds enclose the mesh as it is turned in the world; this stub ignores
                // rotation, so a turned object keeps the box of its scale.
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// In this stub isPlaying stays true until Stop, with or without a clip; Unity clears it
        /// when a clip ends.
        /// </summary>
        public void Play() { isPlaying = true; Console.WriteLine("[audio] " + name + ": play"); }
        public void Stop() { isPlaying = false; Console.WriteLine("[audio] " + name + ": stop"); }
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("[audio] " + name + ": play once " + clip.name); }
        public override string ToString() { return isPlaying ? "AudioSource playing" : null; }
    }

    /// <summary>The clips are not here: each plays for half a second of game time.</summary>
    public class Animation : Behaviour
    {
        string clip;
        float end;
        /// <summary>
        /// This stub returns true for any name; Unity returns false for a clip the component lacks.
        /// </summary>
        public bool Play(string animation) { clip = animation; end = Time.time + 0.5f; return true; }
        public bool IsPlaying(string name) { return clip == name && Time.time < end; }
        public override string ToString() { return clip == null ? null : "Animation " + clip + (Time.time < end ? " playing" : ""); }
    }

    public class GUIText : Behaviour
    {
        public string text;
        public override string ToString() { return "GUIText \"" + text + "\""; }
    }
}
