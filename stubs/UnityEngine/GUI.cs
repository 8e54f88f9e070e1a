// A stand-in for the Unity engine, written from what src/ calls: the immediate-mode GUI, kept as the
// frame's GUI text, and the mouse.
namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class GUIStyle
    {
        public bool wordWrap;
    }

    public class GUISkin
    {
        public GUIStyle button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        /// <summary>Draws its text; true in the frame of a click inside it (GUI rows count from the
        /// top of the screen).</summary>
        public static bool Button(Rect position, string text)
        {
            Host.Draw(text);
            Vector3 mouse = Input.mousePosition;
            float row = Screen.height - mouse.y;
            return Input.GetButtonDown("Fire1") && mouse.x >= position.x && mouse.x < position.x + position.width
                && row >= position.y && row < position.y + position.height;
        }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
        }

        /// <summary>Draws each text on a line of its own; the stand-in lays out no cells to click, so
        /// the selection stays as it was.</summary>
        public static int SelectionGrid(int selected, string[] texts, int xCount)
        {
            foreach (string text in texts)
                Host.Draw(text);
            return selected;
        }

        public static void EndArea()
        {
        }
    }

    public static class Input
    {
        internal static bool clicked;

        /// <summary>Where the last click was, in screen pixels from the bottom-left.</summary>
        public static Vector3 mousePosition { get; internal set; }

        /// <summary>True only in the frame of a click.</summary>
        public static bool GetButtonDown(string buttonName)
        {
            return buttonName == "Fire1" && clicked;
        }
    }
}
