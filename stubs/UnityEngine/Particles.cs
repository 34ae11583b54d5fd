// Stand-in for Unity's particles (the Shuriken ParticleSystem and the legacy ParticleEmitter): they keep their values and
// emit nothing; a system is playing from Play for its duration (a looping one until stopped).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool m_Playing;
        float m_StartTime;

        public bool loop = true;
        public float duration = 5f;

        public bool isPlaying
        {
            get { return m_Playing && (loop || Time.time - m_StartTime < duration); }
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

        public void Clear()
        {
        }
    }

    public class ParticleEmitter : Component
    {
        public void Emit()
        {
        }

        public void ClearParticles()
        {
        }
    }
}
