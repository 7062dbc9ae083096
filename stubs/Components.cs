// Stand-in for the Unity engine (not the engine): the built-in components the scripts use. They hold state; nothing is drawn or heard.
using System;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public sealed class AudioClip : Object { }

    public class GUIElement : Behaviour { }

    public sealed class GUITexture : GUIElement
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;
        public Rect pixelInset;
    }

    public sealed class GUIText : GUIElement
    {
        public string text = "";
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only sets the flag, which stays true until Stop or Pause; Unity also clears it when a
        /// clip that does not loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>A ray from the camera through a screen point, for a perspective view of fieldOfView (vertical).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
            float aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
            // The ray starts at the camera's own position, whereas Unity starts it on the near
            // clip plane.
            return new Ray(transform.position, transform.TransformDirection(local));
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>Every clip lasts one second; playing the clip that is already playing does not rewind it.</summary>
    public sealed class Animation : Behaviour
    {
        string clipName;
        float endTime = float.MinValue;
        /// <summary>
        /// Returns true even when no clip has that name, where Unity returns false.
        /// </summary>
        public bool Play(string animation) { if (!IsPlaying(animation)) { clipName = animation; endTime = Time.time + 1; } return true; }
        public void CrossFade(string animation) => Play(animation);
        public bool isPlaying => Time.time < endTime;
        public bool IsPlaying(string name) => isPlaying && clipName == name;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotation = 112,
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public bool freezeRotation;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force) => velocity = velocity + force / mass * World.Step;

        internal void Move()
        {
            if (useGravity) velocity.y -= 9.81f * World.Step;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            transform.position = transform.position + velocity * World.Step;
        }
    }

    /// <summary>Every collider is a sphere about its object's position.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger;
        internal virtual float Radius => 0;

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parentTransform)
                    if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
                return null;
            }
        }
    }

    public sealed class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius => radius;
    }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    /// <summary>The ground is the plane y = 0.</summary>
    public sealed class CharacterController : Collider
    {
        public float radius = 0.5f;
        internal override float Radius => radius;
        public bool isGrounded { get; private set; }

        public CollisionFlags Move(Vector3 motion)
        {
            var p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
            // Only Below or None comes back, as only the ground plane is checked; Unity also
            // reports Sides and Above.
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    public sealed class Collision
    {
        public Collider collider { get; }
        internal Collision(Collider other) { collider = other; }
    }
}
