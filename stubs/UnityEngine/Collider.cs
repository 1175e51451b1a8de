// Stand-in for UnityEngine.Collider: a shape for touches and physics (no physics runs).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
}
