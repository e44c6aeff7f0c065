/// <summary>
/// The callback type for the ISkeletonAnimation events, which receives that animation as its
/// argument.
/// </summary>
public delegate void UpdateBonesDelegate(ISkeletonAnimation skeletonRenderer);
