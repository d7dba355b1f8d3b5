// Stand-in for Unity 4's immediate-mode GUI (GUI, GUILayout, GUIStyle): every control drawn in a frame's OnGUI pass
// is recorded in order for the host's listing; a pending click or typed text from the host answers the chosen control.
// Layout geometry is not computed.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public sealed class GUIControl
    {
        public string kind;
        public string text;
        public string texture;
        public string style;
        public bool on;
        public float value;
        public int number = -1;

        public override string ToString()
        {
            string prefix = number >= 0 ? "[" + number + "] " : "";
            string content = texture != null ? "texture=" + texture : "\"" + Escape(text) + "\"";
            switch (kind)
            {
                case "Button": return prefix + "Button " + content + " style=" + style;
                case "Toggle": return prefix + "Toggle " + content + (on ? " on" : " off");
                case "TextField": return prefix + "TextField \"" + Escape(text) + "\"";
                case "Slider": return prefix + "Slider " + value.ToString("0.##", CultureInfo.InvariantCulture);
                default: return "Label " + content;
            }
        }

        static string Escape(string text)
        {
            return text == null ? "" : text.Replace("\n", "\\n").Replace("\t", "\\t");
        }
    }

    public class RectOffset
    {
        public int left;
        public int right;
        public int top;
        public int bottom;
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public string name = "";
        public Font font;
        public RectOffset margin = new RectOffset();
        public RectOffset padding = new RectOffset();
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState onNormal = new GUIStyleState();
        public GUIStyleState onActive = new GUIStyleState();
        public bool stretchWidth = true;

        public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }
    }

    public sealed class GUILayoutOption
    {
    }

    public static class GUI
    {
        internal static List<GUIControl> drawn = new List<GUIControl>();
        internal static int pendingClick = -1;
        internal static int pendingTextControl = -1;
        internal static string pendingText;
        internal static int depth;
        static int nextNumber;

        internal static void BeginFrame()
        {
            drawn = new List<GUIControl>();
            nextNumber = 0;
            depth = 0;
        }

        internal static void EndFrame()
        {
            pendingClick = -1;
            pendingTextControl = -1;
            pendingText = null;
        }

        static string StyleName(GUIStyle style)
        {
            return style == null ? "none" : style.name;
        }

        internal static void Draw(string kind, string text, Texture texture, GUIStyle style)
        {
            drawn.Add(new GUIControl { kind = kind, text = text, texture = texture == null ? null : texture.name, style = StyleName(style) });
        }

        internal static bool Press(string text, Texture texture, GUIStyle style)
        {
            GUIControl control = new GUIControl { kind = "Button", text = text, texture = texture == null ? null : texture.name, style = StyleName(style), number = nextNumber++ };
            drawn.Add(control);
            if (pendingClick != control.number)
                return false;
            pendingClick = -1;
            return true;
        }

        internal static bool Flip(bool value, string text)
        {
            GUIControl control = new GUIControl { kind = "Toggle", text = text, number = nextNumber++ };
            drawn.Add(control);
            if (pendingClick == control.number)
            {
                pendingClick = -1;
                value = !value;
            }
            control.on = value;
            return value;
        }

        internal static string Edit(string text, int maxLength)
        {
            GUIControl control = new GUIControl { kind = "TextField", number = nextNumber++ };
            drawn.Add(control);
            if (pendingTextControl == control.number)
            {
                text = pendingText;
                pendingTextControl = -1;
                if (text.Length > maxLength)
                    text = text.Substring(0, maxLength);
            }
            control.text = text;
            return text;
        }

        internal static float Slide(float value, float leftValue, float rightValue)
        {
            GUIControl control = new GUIControl { kind = "Slider", number = nextNumber++ };
            drawn.Add(control);
            float typed;
            if (pendingTextControl == control.number && float.TryParse(pendingText, NumberStyles.Float, CultureInfo.InvariantCulture, out typed))
            {
                pendingTextControl = -1;
                value = typed < leftValue ? leftValue : (typed > rightValue ? rightValue : typed);
            }
            control.value = value;
            return value;
        }

        /// <summary>
        /// The rect is ignored, and the button answers only a host click on its number, while Unity
        /// hit-tests the mouse against the rect.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            return Press(text, null, null);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Draw("Label", null, image, null);
        }

        public static void Label(Rect position, string text)
        {
            Draw("Label", text, null, null);
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            return Edit(text, maxLength);
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            return Flip(value, text);
        }
    }

    public static class GUILayout
    {
        /// <summary>
        /// Areas and groups only count depth here; Unity lays out the controls inside them.
        /// </summary>
        public static void BeginArea(Rect screenRect, GUIStyle style) { GUI.depth++; }
        public static void BeginArea(Rect screenRect) { GUI.depth++; }
        public static void EndArea() { GUI.depth--; }
        public static void BeginHorizontal(params GUILayoutOption[] options) { GUI.depth++; }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { GUI.depth++; }
        public static void EndHorizontal() { GUI.depth--; }
        public static void BeginVertical(params GUILayoutOption[] options) { GUI.depth++; }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { GUI.depth++; }
        public static void EndVertical() { GUI.depth--; }
        public static void EndScrollView() { GUI.depth--; }
        public static void FlexibleSpace() { }
        public static void Space(float pixels) { }

        /// <summary>
        /// The position comes back unchanged, while Unity returns the position the user scrolled
        /// to.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            GUI.depth++;
            return scrollPosition;
        }

        /// <summary>
        /// These options are empty tokens here; in Unity they size the control.
        /// </summary>
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption(); }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.Press(text, null, style);
        }

        public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.Press(null, image, style);
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            GUI.Draw("Label", text, null, null);
        }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Draw("Label", text, null, style);
        }

        public static void Label(Texture image, params GUILayoutOption[] options)
        {
            GUI.Draw("Label", null, image, null);
        }

        public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Draw("Label", null, image, style);
        }

        public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
        {
            return GUI.Edit(text, maxLength);
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            return GUI.Flip(value, text);
        }

        /// <summary>
        /// Only a typed number moves the slider here, clamped to the range; Unity moves it by
        /// dragging.
        /// </summary>
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
        {
            return GUI.Slide(value, leftValue, rightValue);
        }
    }
}
