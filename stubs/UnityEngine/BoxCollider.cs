// Stand-in for UnityEngine.BoxCollider: a box-shaped collider.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }
}
