// Stand-in for the rest of the engine the game touches: IMGUI styles, the on-screen keyboard and the Java bridge
// (Android only: the desktop player never takes those branches, so a call logs and does nothing).
using System;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public TextAnchor alignment;
    }

    public class TouchScreenKeyboard
    {
        public static bool hideInput;
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly string m_ClassName;

        /// <summary>
        /// Args are ignored; Unity passes them to Java.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject " + m_ClassName + "." + methodName + ": no Java on this platform");
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject " + m_ClassName + "." + methodName + ": no Java on this platform");
            return default(T);
        }

        /// <summary>
        /// Empty; Unity frees the Java reference here.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
