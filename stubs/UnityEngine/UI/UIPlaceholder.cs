// Stand-in for the UnityEngine.UI namespace: src/ names it in a using directive but uses none of its types.
namespace UnityEngine.UI
{
    internal static class UIPlaceholder
    {
    }
}
