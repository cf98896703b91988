// Stand-in for the game engine: plain records for rendering, animation, sound, particles, text
// assets, the UI and its events. Nothing is drawn or played. Not the engine itself; written from
// the scripts' calls (see README).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public bool enabled = true;
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    /// <summary>Keeps the parameters that scripts set; its one state's time grows with scaled time × speed over one second.</summary>
    public class Animator : Behaviour, IFrameTicked
    {
        public float speed = 1;
        float stateTime;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>The triggers set so far, in order.</summary>
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = stateTime };
        void IFrameTicked.Tick(float dt) { if (enabled) stateTime += dt * speed; }
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public enum ParticleSystemStopAction { None, Disable, Destroy, Callback }

    /// <summary>Plays for one second; a looping system plays on until stopped.</summary>
    public class ParticleSystem : Component, IFrameTicked
    {
        bool loop = true, playing;
        ParticleSystemStopAction stopAction;
        float playTime;

        public struct MainModule
        {
            internal ParticleSystem system;
            public bool loop { get => system.loop; set => system.loop = value; }
            public ParticleSystemStopAction stopAction { get => system.stopAction; set => system.stopAction = value; }
        }

        public MainModule main => new MainModule { system = this };
        public bool isPlaying => playing;
        public void Play() { if (!playing) playTime = 0; playing = true; }

        public void Stop()
        {
            if (!playing) return;
            playing = false;
            if (stopAction == ParticleSystemStopAction.Callback) gameObject.SendMessage("OnParticleSystemStopped");
        }

        internal override void EngineAwake() => Play();

        void IFrameTicked.Tick(float dt)
        {
            if (!playing) return;
            playTime += dt;
            if (!loop && playTime >= 1) Stop();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction a in listeners.ToList()) a(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Holds nothing: a script names this namespace and uses none of it.</summary>
    internal static class Empty { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    /// <summary>A UI element: adding one gives its object a RectTransform, as the engine does.</summary>
    public abstract class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
        internal override void Attached() { if (!(owner.transform is RectTransform)) owner.ReplaceTransform(new RectTransform()); }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    /// <summary>Named by a script's using directive only.</summary>
    public class GridLayoutGroup : Behaviour { }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
