// Plain stand-in for the game engine's components (namespace UnityEngine): behaviours and
// their messages, the camera, colliders for triggers, and renderers, text and sound that
// draw and play nothing.
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, onEnabled, started;

        /// <summary>Setting it calls OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                Refresh();
            }
        }

        public bool isActiveAndEnabled
        {
            get { return isEnabled && gameObject.activeInHierarchy; }
        }

        /// <summary>Awake the first time the object is active, then OnEnable or OnDisable where that changed.</summary>
        internal void Refresh()
        {
            if (!awoken && gameObject.activeInHierarchy)
            {
                awoken = true;
                Engine.Send(this, "Awake");
            }
            if (awoken && isActiveAndEnabled != onEnabled)
            {
                onEnabled = !onEnabled;
                Engine.Send(this, onEnabled ? "OnEnable" : "OnDisable");
            }
        }

        internal override Component CopyTo(GameObject owner)
        {
            Behaviour copy = (Behaviour)base.CopyTo(owner);
            copy.awoken = copy.onEnabled = copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.frame + Engine.Frames(time), repeat = Engine.Frames(repeatRate) });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName);
        }

        /// <summary>Runs the IEnumerator method of that name up to its first yield.</summary>
        public void StartCoroutine(string methodName)
        {
            Engine.Resume(this, (IEnumerator)Engine.Send(this, methodName));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The Camera of the active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return Engine.scene.Where(go => go.activeInHierarchy && go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    /// <summary>A box trigger: size scaled by the object's localScale, centred on its position.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shown;

        public Material material
        {
            get { return shown ?? (shown = new Material()); }
            set { shown = value; }
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
        public Texture mainTexture;
    }

    public class Texture : Object
    {
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void Play()
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
