// Stand-in for UnityEngine.YieldInstruction: the base of what a coroutine can wait on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
