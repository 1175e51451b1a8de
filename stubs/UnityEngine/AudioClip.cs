// Stand-in for UnityEngine.AudioClip: a sound (blank).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }
}
