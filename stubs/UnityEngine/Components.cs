// Plain stand-in for Unity's built-in components: sound, animation, navigation, physics and
// effects, holding the state the game sets and doing the small work it relies on.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class AudioSource : Behaviour {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        List<string> triggers = new List<string>();
        List<(string trigger, float seconds, string method)> events = new List<(string, float, string)>();

        public IList<string> firedTriggers { get { return triggers; } }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }

        /// Fires the clip's animation events: each calls its method on this object after its time.
        public void SetTrigger(string name) {
            triggers.Add(name);
            foreach (var e in events.Where(e => e.trigger == name))
                Engine.After(e.seconds, () => { if (this != null) gameObject.SendMessage(e.method); });
        }

        /// An animation event of the clip that the trigger starts, as the scene's animation holds it.
        public void AddEvent(string trigger, float seconds, string method) { events.Add((trigger, seconds, method)); }

        internal override Component CloneFor(GameObject owner) {
            Animator copy = (Animator)base.CloneFor(owner);
            copy.bools = new Dictionary<string, bool>(bools);
            copy.triggers = new List<string>(triggers);
            copy.events = new List<(string, float, string)>(events);
            return copy;
        }

    }

    public class NavMeshAgent : Behaviour {
        public float speed = 3.5f;
        public Vector3 destination { get; private set; }
        internal bool hasDestination, stopped;
        /// A stopped agent keeps its new destination but stays still until resumed.
        public void SetDestination(Vector3 target) { destination = target; hasDestination = true; }
        public void Stop() { stopped = true; }
        public void Resume() { stopped = false; }
    }

    public class Collider : Component {
        public bool enabled = true;
        public bool isTrigger;
        /// Reach of the collider on the ground, for the overlap test.
        public float radius = 0.5f;
    }
    public class CapsuleCollider : Collider { }
    public class SphereCollider : Collider { }
    public class BoxCollider : Collider { }

    public class Rigidbody : Component {
        public bool isKinematic;
    }

    public class ParticleSystem : Component {
        public bool playOnAwake = true;
        public bool enableEmission = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Material : Object {
        public Color color = Color.white;
    }

    public class Renderer : Component {
        public bool enabled = true;
        public Material[] materials = new Material[0];
        internal override Component CloneFor(GameObject owner) {
            Renderer copy = (Renderer)base.CloneFor(owner);
            copy.materials = materials.Select(m => new Material { name = m.name, color = m.color }).ToArray();
            return copy;
        }
    }
    public class SkinnedMeshRenderer : Renderer { }

    public class LineRenderer : Renderer {
        Vector3[] positions = new Vector3[2];
        internal override Component CloneFor(GameObject owner) {
            LineRenderer copy = (LineRenderer)base.CloneFor(owner);
            copy.positions = (Vector3[])positions.Clone();
            return copy;
        }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public class Light : Behaviour { }

    public class Camera : Behaviour {
        public static Camera main {
            get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
        }
    }
}
