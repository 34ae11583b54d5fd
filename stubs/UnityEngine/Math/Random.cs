// Stand-in for Unity's Random.
namespace UnityEngine
{
    public sealed class Random
    {
        static System.Random s_Random = new System.Random();

        // max is exclusive; an empty range gives min.
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return min + s_Random.Next(max - min);
        }

        // Both ends inclusive.
        public static float Range(float min, float max)
        {
            float t = s_Random.Next(0x1000001) / (float)0x1000000;
            return min + (max - min) * t;
        }
    }
}
