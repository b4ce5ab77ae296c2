// Stand-in for the Unity 4 engine, not Unity itself: the components and the immediate-mode GUI that this
// game's scripts use. Art is a blank placeholder; the GUI records what is drawn for the host's screen line.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    // Velocity and angular velocity (degrees a second) move the transform each physics step. A body under
    // another body is held by a joint: it follows that body and takes its velocity, to keep once it is set loose.
    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float angularVelocity;
        public float angularDrag;

        public void AddForce(Vector2 force) {
            velocity = velocity + force * 0.02f;
        }

        public void AddTorque(float torque) {
            angularVelocity += torque * 0.02f;
        }

        internal void Step(float dt) {
            for (Transform t = transform.parent; t != null; t = t.parent) {
                Rigidbody2D holder = t.GetComponent<Rigidbody2D>();
                if (holder != null) {
                    velocity = holder.velocity;
                    angularVelocity = holder.angularVelocity;
                    return;
                }
            }
            transform.position = transform.position + (Vector3)(velocity * dt);
            transform.localEulerAngles.z += angularVelocity * dt;
            angularVelocity /= 1 + dt * angularDrag;
        }
    }

    // An orthographic camera on the fixed Screen: orthographicSize world units from its centre to the top.
    public class Camera : Component {
        public float orthographicSize = 5;
        public float pixelHeight { get { return Screen.height; } }

        float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

        public Vector3 WorldToScreenPoint(Vector3 p) {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) {
            Vector3 c = transform.position;
            return new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit + c.x, (p.y - Screen.height / 2f) / PixelsPerUnit + c.y, p.z + c.z);
        }
    }

    public class Sprite : Object {
        public Bounds bounds;

        public Sprite(string name, float width, float height) {
            this.name = name;
            bounds.size = new Vector3(width, height, 0);
        }
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
    }

    public class Texture : Object {
        public Texture(string name) {
            this.name = name;
        }
    }

    public class ParticleSystem : Component {
        public bool isPlaying;

        public void Play() {
            isPlaying = true;
        }

        public void Stop() {
            isPlaying = false;
        }
    }

    // The music: prints when it starts or pauses.
    public class AudioSource : Component {
        public bool isPlaying;

        public void Play() {
            isPlaying = true;
            Console.WriteLine("[music] playing");
        }

        public void Pause() {
            isPlaying = false;
            Console.WriteLine("[music] paused");
        }
    }

    public class Collision2D {
        public GameObject gameObject { get; private set; }

        internal Collision2D(GameObject other) {
            gameObject = other;
        }
    }

    // A button returns true when the host has tapped its texture's name or its text.
    public static class GUI {
        public static GUISkin skin;
        public static string tapped;
        public static readonly List<string> drawn = new List<string>();

        public static bool Button(Rect position, Texture image) {
            return Button(position, image.name);
        }

        public static bool Button(Rect position, string text) {
            drawn.Add("[" + text + "]");
            return text == tapped;
        }

        public static void Label(Rect position, string text, GUIStyle style) {
            drawn.Add("\"" + text.Replace("\n", " ") + "\"");
        }
    }

    public class GUISkin {
        public GUIStyle button = new GUIStyle();
    }

    public class GUIStyle {
        public int fontSize;

        public Vector2 CalcSize(GUIContent content) {
            return new Vector2(content.text.Length * fontSize / 2f, fontSize * 1.2f);
        }
    }

    public class GUIContent {
        public string text;

        public GUIContent(string text) {
            this.text = text;
        }
    }
}
