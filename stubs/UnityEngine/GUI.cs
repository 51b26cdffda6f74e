// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn: each call in an OnGUI pass adds one line
// to GUI.Drawn, and the host clicks buttons by their text with GUI.Click (host side). Not Unity itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill }

    public class GUISkin : Object
    {
    }

    public class GUIContent
    {
        readonly Texture image;
        public GUIContent(Texture image) { this.image = image; }
        public override string ToString() { return image ? image.name : ""; }
    }

    public static class GUI
    {
        static HashSet<string> clicks = new HashSet<string>(), frameClicks = new HashSet<string>();

        /// <summary>Host side: what the last OnGUI pass drew, one line a call: kind, rect, then text or texture name.</summary>
        public static List<string> Drawn { get; internal set; } = new List<string>();

        /// <summary>Host side: in the next frame, Button with this text returns true.</summary>
        public static void Click(string text) { clicks.Add(text); }

        public static void Box(Rect position, string text) { Draw("Box", position, text); }
        public static void Box(Rect position, GUIContent content) { Draw("Box", position, content.ToString()); }

        public static bool Button(Rect position, string text)
        {
            Draw("Button", position, text);
            return frameClicks.Contains(text);
        }

        public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, image ? image.name : ""); }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            DrawTexture(position, image);
        }

        /// <summary>The text plus what was typed this frame ('\b' removes a character), cut at maxLength.</summary>
        public static string PasswordField(Rect position, string password, char maskChar, int maxLength)
        {
            string text = password ?? "";
            foreach (char typed in Input.inputString)
                text = typed != '\b' ? text + typed : text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
            if (text.Length > maxLength) text = text.Substring(0, maxLength);
            Draw("PasswordField", position, new string(maskChar, text.Length));
            return text;
        }

        static void Draw(string kind, Rect position, string content) { Drawn.Add(kind + " " + position + " " + content); }

        internal static void NextFrame()
        {
            frameClicks = clicks;
            clicks = new HashSet<string>();
        }

        internal static void Clear()
        {
            clicks.Clear();
            frameClicks.Clear();
            Drawn = new List<string>();
        }
    }
}
