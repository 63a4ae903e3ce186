// A stand-in for the Unity engine, not Unity: the components, input and settings that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Animator : Component
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        //the event that the clip a trigger plays calls at its end
        public Dictionary<string, AnimationEvent> events = new Dictionary<string, AnimationEvent>();

        public void SetTrigger(string name)
        {
            parameters[name] = true;
            if (events.ContainsKey(name))
            {
                // The trigger here stays set, and an event registered under its name is sent after
                // its time; in Unity the state machine resets a consumed trigger and clip events
                // fire from the clip.
                Player.Run(this, Play(events[name]));
            }
        }

        IEnumerator Play(AnimationEvent clipEnd)
        {
            yield return new WaitForSeconds(clipEnd.time);
            Player.SendMessage(gameObject, clipEnd.functionName);
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }
    }

    public class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        Vector2? target;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        //moved there in the next physics step
        public void MovePosition(Vector2 position)
        {
            target = position;
        }

        internal void Step()
        {
            position = target ?? position + velocity * Time.fixedDeltaTime;
            target = null;
        }
    }

    //a box of that size around the object
    public class Collider2D : Component
    {
        /// <summary>
        /// Every collider here is this box, ignoring offset and scale; in Unity size belongs to
        /// shape subclasses such as BoxCollider2D, not Collider2D.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector2 d = transform.position - other.transform.position;
            return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y;
        }
    }

    public class SpriteRenderer : Component
    {
        public Bounds bounds;
        public string sortingLayerName = "Default";
        public Color color = new Color(1, 1, 1, 1);
    }

    public struct Bounds
    {
        public Vector3 extents;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            // The first active camera is returned here; Unity's gives the first enabled one tagged
            // MainCamera.
            get { return Object.FindObjectOfType<Camera>(); }
        }

        //an orthographic view over the screen
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * halfWidth,
                c.y + (position.y / Screen.height * 2 - 1) * orthographicSize, c.z + position.z);
        }
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public class ParticleSystem : Component
    {
        public float startLifetime;
        float rate;

        public EmissionModule emission
        {
            get { return new EmissionModule { system = this }; }
        }

        public struct EmissionModule
        {
            internal ParticleSystem system;

            public float rateOverDistance
            {
                get { return system.rate; }
                set { system.rate = value; }
            }
        }
    }

    public enum KeyCode
    {
        A, D, S, W, Space, LeftShift, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>(); //the keys down in this frame
        public static HashSet<KeyCode> last = new HashSet<KeyCode>(); //the keys down in the frame before

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        //by the key's name, such as "space"; only in the frame it goes down
        public static bool GetKeyDown(string name)
        {
            KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), name.Replace(" ", ""), true);
            return held.Contains(key) && !last.Contains(key);
        }

        //the default axes: arrows and A/D, S/W
        public static float GetAxisRaw(string axisName)
        {
            // Any name other than Horizontal reads the vertical keys here, where Unity throws for
            // an axis that is not set up.
            bool horizontal = axisName == "Horizontal";
            return Axis(horizontal ? KeyCode.RightArrow : KeyCode.UpArrow, horizontal ? KeyCode.D : KeyCode.W)
                - Axis(horizontal ? KeyCode.LeftArrow : KeyCode.DownArrow, horizontal ? KeyCode.A : KeyCode.S);
        }

        static float Axis(KeyCode arrow, KeyCode letter)
        {
            return GetKey(arrow) || GetKey(letter) ? 1 : 0;
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f, fixedTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public struct LayerMask
    {
        //the project's layer names, one a line by number
        static string[] layers = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "layers.txt"));

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(layers, layerName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public int fontSize;
    }
}
