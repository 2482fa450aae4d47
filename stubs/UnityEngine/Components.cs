// Stand-in for Unity's built-in components (audio, camera, animation, renderers, rigidbody,
// colliders, wheels, particles) and Physics.Raycast: plain state, no rendering, physics or sound.
// What the engine would compute (tyre contacts, speeds, collisions) the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float pitch = 1f, volume = 1f;
        public bool mute;
        /// <summary>The clip's length in seconds, which the scene may set.</summary>
        public float length = 1f;
        float playedAt = float.NegativeInfinity;
        public void Play() => playedAt = Time.time;
        public bool isPlaying => Time.time < playedAt + length;
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1f;
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;
    }

    public class AnimationState
    {
        public string name;
        public float time;
        internal bool playing;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clips' names, which the scene sets.</summary>
        public string[] clips = new string[0];
        [NonSerialized] Dictionary<string, AnimationState> states;

        public AnimationState this[string name]
        {
            get
            {
                if (states == null)
                {
                    states = new Dictionary<string, AnimationState>();
                    foreach (var c in clips) states[c] = new AnimationState { name = c };
                }
                return states.TryGetValue(name, out var s) ? s : null;
            }
        }

        public bool Play(string name)
        {
            if (this[name] == null) return false;
            foreach (var s in states.Values) s.playing = s.name == name;
            return true;
        }

        /// <summary>Stops the clip and rewinds it, as Unity does.</summary>
        public void Stop(string name)
        {
            var s = this[name];
            if (s != null) { s.playing = false; s.time = 0; }
        }

        public bool IsPlaying(string name) => this[name]?.playing == true;

        /// <summary>The clip that plays now, with its time; null when none plays.</summary>
        public AnimationState playing
        {
            get
            {
                foreach (var c in clips) if (this[c].playing) return this[c];
                return null;
            }
        }
    }

    public class Material
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        internal Material Copy() => (Material)MemberwiseClone();
    }

    public class Renderer : Component
    {
        Material own;
        public Material material { get => own ?? (own = new Material()); set => own = value; }
    }

    public class MeshRenderer : Renderer { }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float maxAngularVelocity = 7f, drag;
        /// <summary>What the forces and torques added so far sum to.</summary>
        public Vector3 force, torque;

        public void AddForceAtPosition(Vector3 f, Vector3 position)
        {
            force += f;
            torque += Vector3.Cross(position - transform.TransformPoint(centerOfMass), f);
        }

        public void AddRelativeTorque(Vector3 t) => torque += transform.rotation * t;
    }

    public class Collider : Component { }

    public struct WheelFrictionCurve
    {
        public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
    }

    public struct WheelHit
    {
        public float sidewaysSlip, force;
        public Vector3 point;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, rpm;
        public float radius = 0.5f, suspensionDistance = 0.3f;
        public Vector3 center;
        public WheelFrictionCurve sidewaysFriction;
        /// <summary>The tyre's contact, which the host sets; null when the wheel is in the air.</summary>
        public WheelHit? contact;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = contact ?? default;
            return contact.HasValue;
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Transform transform;
        public ContactPoint[] contacts = new ContactPoint[0];
        public Vector3 relativeVelocity;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>Hits the scene's active Colliders as boxes of their position and scale, leaving out one that holds the origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (var g in Host.objects)
            {
                if (g.asset || !g.activeInHierarchy) continue;
                var c = g.GetComponent<Collider>();
                if (c == null) continue;
                Vector3 centre = g.transform.position, half = g.transform.lossyScale / 2;
                float[] o = { origin.x - centre.x, origin.y - centre.y, origin.z - centre.z }, dir = { d.x, d.y, d.z };
                float[] h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
                if (Math.Abs(o[0]) <= h[0] && Math.Abs(o[1]) <= h[1] && Math.Abs(o[2]) <= h[2]) continue;
                float near = 0, far = best;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-8f) { if (Math.Abs(o[i]) > h[i]) far = -1; continue; }
                    float t1 = (-h[i] - o[i]) / dir[i], t2 = (h[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near <= best)
                {
                    best = near;
                    found = true;
                    hit = new RaycastHit { point = origin + d * near };
                }
            }
            return found;
        }
    }
}
