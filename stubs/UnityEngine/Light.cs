// Stand-in for UnityEngine.Light: a light (no rendering).
namespace UnityEngine
{
    public class Light : Behaviour
    {
    }
}
