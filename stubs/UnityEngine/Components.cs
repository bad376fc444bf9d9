// Stand-in for the Unity engine: physics, rendering, sound and animation components. Physics,
// rendering and sound are not rebuilt: these hold and record what they are asked.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collision { }

    /// <summary>
    /// Only None is defined here, while Unity's enum also has the freeze flags.
    /// </summary>
    public enum RigidbodyConstraints { None = 0 }

    // Integrates its forces and torques into motion each fixed step: no collisions, no gravity.
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        /// <summary>
        /// Stored but never read in Step, while Unity locks the chosen position and rotation axes.
        /// </summary>
        public RigidbodyConstraints constraints;
        Vector3 velocity, angularVelocity, force, torque;

        public void AddForce(Vector3 f) { force += f; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddTorque(Vector3 t) { torque += t; }
        public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }

        internal void Step(float dt)
        {
            velocity += force * dt;
            angularVelocity += torque * dt;
            force = torque = Vector3.zero;
            transform.position += velocity * dt;
            float w = angularVelocity.magnitude;
            if (w > 0) transform.rotation = Quaternion.AngleAxis(w * dt * 57.29578f, angularVelocity) * transform.rotation;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        // The ground is the plane y = 0.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            // Only the ground plane is hit, unlike Unity, which tests colliders. Origin (0,10,0)
            // with direction (1,-1,0) hits at (10,0,0); a level or upward ray, or one that starts
            // below ground, misses.
            if (direction.y >= 0 || origin.y < 0) return false;
            hitInfo.point = origin + direction * (origin.y / -direction.y);
            return true;
        }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Always true here; Unity reports whether any camera renders it.
        /// </summary>
        public bool isVisible { get { return true; } }
    }

    public class MeshRenderer : Renderer { }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Tree : Component { }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

        public static Camera main
        {
            get
            {
                // The camera's enabled state is not checked here, while Unity returns the first
                // enabled camera tagged MainCamera.
                GameObject go = GameObject.FindGameObjectsWithTag("MainCamera").Length > 0 ? GameObject.FindGameObjectsWithTag("MainCamera")[0] : null;
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }
    }

    public static class RenderSettings
    {
        public static Color fogColor;
        public static float fogDensity;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public int playCount;

        public void Play() { playCount++; }
    }

    public class Animator : Behaviour
    {
        public List<string> calls = new List<string>();

        public void SetTrigger(string name) { calls.Add("SetTrigger " + name); }
        public void SetInteger(string name, int value) { calls.Add("SetInteger " + name + " " + value); }
        public void Play(string state) { calls.Add("Play " + state); }
    }

    public class Animation : Behaviour
    {
        public List<string> calls = new List<string>();

        public void CrossFade(string animation) { calls.Add("CrossFade " + animation); }
    }

    public class Canvas : Behaviour { }

    public class Sprite : Object { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
    }

    public class Selectable : Behaviour
    {
        public ColorBlock colors;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float value;
    }

    public class Scrollbar : Selectable
    {
        public float size;
    }

    public class GridLayoutGroup : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
}
