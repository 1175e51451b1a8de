/// <summary>
/// Indexes into AnimationGroup.clips of a boss model.
/// </summary>
public enum eSkeletonAnimatorState
{
    Idle = 0,
    ADD_bigAtkBase = 1,
}
