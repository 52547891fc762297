// Stand-in for the Unity engine: immediate-mode GUI, animation, audio and rendering components. Nothing
// is drawn or heard; each keeps what it was asked to draw or play, for the host to show.
namespace UnityEngine
{
    public class Texture : Object { }
    public class AnimationClip : Object { }
    public class AudioClip : Object { }

    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
    }

    public static class GUI
    {
        /// <summary>What OnGUI drew in the last frame: kind, texture name or text, where, and the style's name.</summary>
        public static readonly List<(string kind, string content, Rect rect, string style)> drawn = new List<(string, string, Rect, string)>();

        public static void DrawTexture(Rect position, Texture image) => drawn.Add(("texture", image?.name, position, null));
        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(("label", text, position, style?.name));

        /// <summary>True when the host's click for this frame falls inside the button.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add(("button", text, position, style?.name));
            return Engine.click is Vector2 p && position.Contains(p);
        }
    }

    public enum PlayMode { StopSameLayer, StopAll }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        /// <summary>The stand-in's own: the clip that plays, or null.</summary>
        public string playing;
        Dictionary<string, AnimationState> states;

        public void Play(string animation, PlayMode mode = PlayMode.StopSameLayer) => playing = animation;
        public void Stop() => playing = null;

        public AnimationState this[string name]
        {
            get
            {
                states ??= new Dictionary<string, AnimationState>();
                return states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
            }
        }
    }

    public class Animator : Behaviour { }
    public class Camera : Behaviour { }

    public class LineRenderer : Behaviour
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>The stand-in's own: the clip last played at a point.</summary>
        public static AudioClip playedAtPoint;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => playedAtPoint = clip;
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();
            public void AddListener(Action call) => calls.Add(call);
            public void Invoke() => calls.ToList().ForEach(c => c());
        }
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
