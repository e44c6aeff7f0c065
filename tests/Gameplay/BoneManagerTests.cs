/*
 * Tests BoneManager against the scene skeleton "Spineboy". Indexing by a spine bone name builds a
 * child Bone on first use and caches it. Active bones copy their spine bone's world position each
 * update. GetNearestBone searches the built bones and then resets their active states. The
 * constructor gives each test a new manager wired to that skeleton.
 */
using Gameplay;
using UnityEngine;
using Xunit;

public class BoneManagerTests : SceneTest
{
    private readonly SkeletonAnimation _skeleton;
    private readonly BoneManager _manager;

    public BoneManagerTests()
    {
        _skeleton = GameObject.Find("Spineboy").GetComponent<SkeletonAnimation>();
        _manager = new GameObject("Bones").AddComponent<BoneManager>();
        _manager.SkeletonAnimation = _skeleton;
    }

    [Fact]
    public void TheIndexerBuildsABoneOnceUnderTheManagerAtItsWorldPosition()
    {
        Bone launch = _manager[BoneTranslator.LaunchPosition];

        Assert.Same(launch, _manager[BoneTranslator.LaunchPosition]);
        Assert.Same(_manager.transform, launch.transform.parent);
        // A new bone starts inactive, and its local position is the spine bone's rest position,
        // (0, 120).
        Assert.Equal((BoneTranslator.LaunchPosition, false), (launch.name, launch.IsActive));
        Assert.Equal(0f, launch.transform.localPosition.x, 3);
        Assert.Equal(120f, launch.transform.localPosition.y, 3);
        // A name the skeleton lacks gives null and is not cached, so only one bone is held.
        Assert.Null(_manager["tail"]);
        Assert.Single(_manager.Bones);
    }

    [Fact]
    public void ActiveBonesFollowTheirSpineBonesEachUpdateAndInactiveOnesKeepTheirPose()
    {
        Bone launch = _manager[BoneTranslator.LaunchPosition], death = _manager[BoneTranslator.DeathFxPosition];
        _manager.ActivateAll();
        Assert.True(launch.IsActive && death.IsActive);
        death.Activate(false);

        _skeleton.state.SetAnimation(0, "jump", false);
        // Playing "jump" for 0.3 s lifts the launch bone above 150.
        EngineHost.Run(0.3f);

        Spine.Bone source = _skeleton.skeleton.Bones.Find(b => b.Data.Name == BoneTranslator.LaunchPosition);
        Assert.True(source.WorldY > 150f);
        Assert.Equal(new Vector3(source.WorldX, source.WorldY, 0), launch.transform.localPosition);
        // The deactivated bone keeps its rest height of 50.
        Assert.Equal(50f, death.transform.localPosition.y, 3);
        _manager.DeactivateAll();
        Assert.False(launch.IsActive);
    }

    [Fact]
    public void GetNearestBoneGivesTheNearestPassingBoneActiveAndRestoresTheOthers()
    {
        Bone launch = _manager[BoneTranslator.LaunchPosition], death = _manager[BoneTranslator.DeathFxPosition], hip = _manager["hip"];
        launch.Activate(true);

        // The returned bone is left active, while the others go back to the states they had before
        // the search.
        Assert.Same(hip, _manager.GetNearestBone(new Vector3(0, 52, 0), b => true));
        Assert.Equal((true, false, true), (launch.IsActive, death.IsActive, hip.IsActive));

        launch.Activate(false);
        hip.Activate(false);
        // The predicate shuts out launch even though it sits nearer to (0, 121).
        Assert.Same(hip, _manager.GetNearestBone(new Vector3(0, 121, 0), b => b != launch));
        Assert.Equal((false, false, true), (launch.IsActive, death.IsActive, hip.IsActive));
        Assert.Null(_manager.GetNearestBone(Vector3.zero, b => false));
    }

    [Fact]
    public void ResetBonesRemovesTheBuiltBones()
    {
        Bone launch = _manager[BoneTranslator.LaunchPosition];

        _manager.ResetBones();
        // Unity destroys objects at the end of a frame, so one frame must pass before the removed
        // bone compares equal to null.
        EngineHost.Frame();

        Assert.True(launch == null);
        Assert.Empty(_manager.Bones);
        // Indexing after a reset builds a fresh bone.
        Assert.NotSame(launch, _manager[BoneTranslator.LaunchPosition]);
    }

    [Fact]
    public void WithoutASkeletonTheIndexerLogsAnErrorAndGivesNull()
    {
        // Without a skeleton the indexer logs an error and returns null.
        _manager.SkeletonAnimation = null;

        string log = CaptureLog(() => Assert.Null(_manager["hip"]));

        Assert.Contains("SkeletonAnimation not specified", log);
    }
}
