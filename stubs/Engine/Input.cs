// Stand-in for the Unity engine's Input: mouse (driven by Engine.MousePosition/MouseHeld), keys (Engine.PressKey), no touches.
namespace UnityEngine
{
    public enum KeyCode { Escape, F9 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.MousePosition; } }
        /// <summary>
        /// Only button 0 ever reports held, pressed or released here; Unity also reports the right
        /// and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Engine.MouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return Engine.frameKeys.Contains(key); }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
    }
}
