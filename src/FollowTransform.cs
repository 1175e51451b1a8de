/*
 * Keeps this object at a target's position plus an offset, optionally copying the target's
 * rotation. Calling Follow sets the target and snaps to it at once. Update then repeats the snap
 * every frame and does nothing while no target is set.
 */
using UnityEngine;

/// <summary>
/// 位置跟随组键
/// </summary>
public class FollowTransform : MonoBehaviour
{
	private Transform mTarget;
	private bool mDoRotation;
	private Vector3 mOffset = Vector3.zero;

	public void Follow(Transform target, Vector3 offset)
	{
		Follow(target, offset, false);
	}

	public void Follow(Transform target, Vector3 offset, bool withRotation)
	{
		mTarget = target;
		mOffset = offset;
		mDoRotation = withRotation;
		Follow();
	}

	private void Follow()
	{
		if (mTarget == null)
			return;
		transform.position = mTarget.position + mOffset;
		if (mDoRotation)
			transform.rotation = mTarget.rotation;
	}

	void Update()
	{
		Follow();
	}
}
