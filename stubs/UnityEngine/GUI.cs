// Stand-in for the Unity engine's immediate-mode GUI: draws nothing, records what a frame shows so that the
// player can print it as text; buttons are numbered in draw order and a chosen number clicks in the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name;
        public float fixedWidth;
        public float fixedHeight;
        public Vector2 contentOffset;

        public static implicit operator GUIStyle(string name)
        {
            return new GUIStyle { name = name };
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUIStyle verticalSliderThumb = new GUIStyle();
        public GUIStyle verticalScrollbar = new GUIStyle();
    }

    public class GUILayoutOption
    {
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        static readonly GUISkin defaultSkin = new GUISkin();
        static GUISkin current;

        public static GUISkin skin
        {
            get { return current ?? defaultSkin; }
            set { current = value; }
        }

        // What this frame showed, in order: labels, "[n] " buttons, "<name>" textures, sliders and windows.
        public static readonly List<string> drawn = new List<string>();
        // Set by the player: the button number to click in the next frame, the value for the next slider.
        public static int click = -1;
        public static float? slider;
        static int clickNow = -1;
        static int buttons;

        public static void BeginFrame()
        {
            drawn.Clear();
            buttons = 0;
            clickNow = click;
            click = -1;
        }

        internal static bool Record(string text, GUIStyle style)
        {
            int number = buttons++;
            drawn.Add("[" + number + "] " + (text == string.Empty && style != null ? "(" + style.name + ")" : text));
            return number == clickNow;
        }

        internal static void Record(string text)
        {
            if (!string.IsNullOrEmpty(text))
                drawn.Add(text);
        }

        internal static string Name(Texture image)
        {
            return image == null ? string.Empty : "<" + image.name + ">";
        }

        public static bool Button(Rect position, string text)
        {
            return Record(text, null);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Record(text, style);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Record(Name(image), style);
        }

        public static void Label(Rect position, string text)
        {
            Record(text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Record(text);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Record(Name(image));
        }

        /// <summary>
        /// Does nothing here, and FocusControl below is empty too; Unity names the next control for
        /// keyboard focus.
        /// </summary>
        public static void SetNextControlName(string name)
        {
        }

        public static void FocusControl(string name)
        {
        }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static void EndScrollView() { }

        /// <summary>
        /// Returns the position unchanged, so nothing ever scrolls; Unity returns the position as
        /// moved by user input.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition)
        {
            return scrollPosition;
        }

        /// <summary>
        /// These options are empty objects that nothing reads; Unity's set the size of the control
        /// they are passed to.
        /// </summary>
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            GUI.Record(text);
        }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Record(text);
        }

        public static void Label(Texture image, params GUILayoutOption[] options)
        {
            GUI.Record(GUI.Name(image));
        }

        public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Record(GUI.Name(image));
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return GUI.Record(text, null);
        }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.Record(text, style);
        }

        public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.Record(GUI.Name(image), style);
        }

        // Returns the value the player set for the next slider, kept between top and bottom.
        public static float VerticalSlider(float value, float topValue, float bottomValue, params GUILayoutOption[] options)
        {
            if (GUI.slider != null)
            {
                value = Math.Clamp(GUI.slider.Value, Math.Min(topValue, bottomValue), Math.Max(topValue, bottomValue));
                GUI.slider = null;
            }
            GUI.drawn.Add("slider " + value + " (" + bottomValue + " to " + topValue + ")");
            return value;
        }

        /// <summary>
        /// Calls func once, right away, and returns clientRect unchanged; Unity calls the window
        /// function during its own layout and repaint events and can return a dragged rectangle.
        /// </summary>
        public static Rect Window(int id, Rect clientRect, GUI.WindowFunction func, string text)
        {
            GUI.drawn.Add("window");
            func(id);
            return clientRect;
        }
    }
}
