// Stand-in for UnityEngine.Random: pseudo-random numbers; setting Random.seed (or starting with $GAME_RANDOM_SEED) makes them repeatable.
namespace UnityEngine
{
    public sealed class Random
    {
        static int s_Seed = int.TryParse(System.Environment.GetEnvironmentVariable("GAME_RANDOM_SEED"), out s_Seed) ? s_Seed : System.Environment.TickCount;
        static System.Random s_Random = new System.Random(s_Seed);

        public static int seed
        {
            get { return s_Seed; }
            set { s_Seed = value; s_Random = new System.Random(value); }
        }

        public static float value { get { return (float)s_Random.NextDouble(); } }

        // Floats: min..max inclusive; ints: min..max-1 (min when max <= min).
        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }

        public static float RandomRange(float min, float max) { return Range(min, max); }
        public static int RandomRange(int min, int max) { return Range(min, max); }
    }
}
