// Stand-ins for the engine's renderer-side components: camera, animator, audio, particles,
// colliders and rigid bodies. Nothing is drawn, played or simulated; each keeps the state the
// scripts set, and an animator's clips call their animation events.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        internal string state;
        internal readonly List<string> triggers = new List<string>();
        Coroutine clip;

        // the controller, as the scene sets it: a state played or a trigger set starts its clip
        // of that name, whose animation events call their methods on the object
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void Play(string stateName)
        {
            state = stateName;
            PlayClip(stateName);
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            PlayClip(name);
        }

        // the clip in place of the one playing, its events run in game time on a script of the
        // object
        void PlayClip(string name)
        {
            AnimationClip next = runtimeAnimatorController?.animationClips.FirstOrDefault(c => c.name == name);
            MonoBehaviour host = next == null ? null : GetComponent<MonoBehaviour>();
            if (host == null)
                return;
            host.StopCoroutine(clip);
            clip = host.StartCoroutine(Events(next));
        }

        IEnumerator Events(AnimationClip next)
        {
            float at = 0f;
            foreach (AnimationEvent e in next.events.OrderBy(e => e.time))
            {
                if (e.time > at)
                    yield return new WaitForSeconds(e.time - at);
                at = e.time;
                gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    // an animator controller: only its clips
    public class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController(params AnimationClip[] clips)
        {
            animationClips = clips;
        }

        public AnimationClip[] animationClips { get; }
    }

    // a clip: only its name and its animation events
    public sealed class AnimationClip : Object
    {
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }

        public float time { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing;

        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public float volume { get; set; } = 1f;

        // a clip set to play plays until stopped: nothing ever finishes
        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            playing = clip != null;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public sealed class ParticleSystem : Component
    {
        internal bool playing;
        internal int emitted;

        public float gravityModifier { get; set; }

        public float startSize { get; set; }

        public void Emit(int count)
        {
            emitted += count;
        }

        public void Play()
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class BoxCollider : Collider
    {
    }

    public sealed class Rigidbody : Component
    {
        internal Vector3 force;

        public void AddForce(Vector3 force)
        {
            this.force = this.force + force;
        }
    }

    public sealed class Rigidbody2D : Component
    {
        internal Vector2 force;

        public Vector2 velocity { get; set; }

        public float gravityScale { get; set; }

        public void AddForce(Vector2 force)
        {
            this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);
        }
    }

    // the curve a scene would hold: linear from (0, 0) to (1, 1), clamped
    [System.Serializable]
    public sealed class AnimationCurve
    {
        public float Evaluate(float time)
        {
            return Mathf.Clamp(time, 0f, 1f);
        }
    }
}
