// What the host's keyboard hands the player: a key pressed for one frame (down, held, then up the next frame).
namespace UnityEngine.Hosting
{
    public static class HostInput
    {
        public static void Press(KeyCode key)
        {
            Input.s_Held.Add(key);
            Input.s_Down.Add(key);
        }
    }
}
