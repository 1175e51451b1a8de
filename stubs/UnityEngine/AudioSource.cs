// Stand-in for UnityEngine.AudioSource: a sound player (silent).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
    }
}
