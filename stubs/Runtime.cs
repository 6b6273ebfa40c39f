// Stand-in for the Unity engine's time, input, screen, application, camera, physics, rendering,
// animation and audio components: each keeps its state for the scripts and the host to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }

    /// <summary>Buttons and axes held, as the host sets them between steps.</summary>
    public static class Input
    {
        static readonly Dictionary<string, int> heldSince = new Dictionary<string, int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        /// <summary>Host: holds these buttons from the next step on, releasing the others.</summary>
        public static void Hold(params string[] buttons)
        {
            foreach (var b in heldSince.Keys.Except(buttons).ToList()) heldSince.Remove(b);
            foreach (var b in buttons.Where(b => !heldSince.ContainsKey(b))) heldSince[b] = Engine.steps;
        }

        /// <summary>Host: sets an axis, such as Horizontal, to -1, 0 or 1.</summary>
        public static void SetAxis(string axis, float value) => axes[axis] = value;

        public static bool GetButton(string buttonName) => heldSince.ContainsKey(buttonName);

        /// <summary>True in the first step that the button is held.</summary>
        public static bool GetButtonDown(string buttonName) => heldSince.TryGetValue(buttonName, out var step) && step == Engine.steps;

        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
    }

    public class Display
    {
        public static Display main = new Display();
        public int systemWidth = 1920, systemHeight = 1080;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Maps screen pixels to the world around the camera; the screen is 2 orthographicSize high.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var unit = 2 * orthographicSize / Screen.height;
            var p = transform.position;
            return new Vector3(p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, 0);
        }
    }

    public class Canvas : Component
    {
        public float scaleFactor = 1;
    }

    /// <summary>An axis-aligned box of size world units at its object's position.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        /// <summary>The nearest Rigidbody2D at or above this collider's object.</summary>
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body) return body;
                return null;
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }
}
