// Stand-in for UnityEngine.TrackedReference: an engine-side handle that tests true while it exists.
namespace UnityEngine
{
    public class TrackedReference
    {
        public static implicit operator bool(TrackedReference exists) { return !ReferenceEquals(exists, null); }
    }
}
