// What the host's keyboard and mouse hand the player: a key pressed for one frame (down, held, then up the next frame),
// the wheel turned for one frame.
namespace UnityEngine.Hosting
{
    public static class HostInput
    {
        public static void Press(KeyCode key)
        {
            Input.s_Held.Add(key);
            Input.s_Down.Add(key);
        }

        // The mouse wheel turned by delta for one frame (Input.GetAxis("Mouse ScrollWheel")).
        public static void Wheel(float delta)
        {
            Input.s_ScrollWheel = delta;
        }
    }
}
