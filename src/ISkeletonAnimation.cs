/*
 * Exposes a Spine Skeleton, a LateUpdate step and three events whose handlers receive the
 * animation itself.
 */
using Spine;

public interface ISkeletonAnimation
{
	event UpdateBonesDelegate UpdateLocal;

	event UpdateBonesDelegate UpdateWorld;

	event UpdateBonesDelegate UpdateComplete;

	void LateUpdate();

	Skeleton Skeleton { get; }
}
