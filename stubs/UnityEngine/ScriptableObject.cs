// Stand-in for UnityEngine.ScriptableObject: a data object that isn't attached to a GameObject.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
