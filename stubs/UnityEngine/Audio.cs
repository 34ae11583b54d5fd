// Stand-in for Unity's audio: sources and clips keep their values and play nothing; a source is playing for the length
// of its clip (a looping one until stopped).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        // Sound is art, which is not in the tree: a clip here holds no samples.
        public float length
        {
            get { return 0f; }
        }
    }

    public class AudioSource : Behaviour
    {
        bool m_Playing;
        float m_StartTime;

        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;

        public bool isPlaying
        {
            get { return m_Playing && clip != null && (loop || Time.time - m_StartTime < clip.length); }
        }

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.time;
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }

    public class AudioListener : Behaviour
    {
    }
}
