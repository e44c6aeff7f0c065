/*
 * Checks that ConstrainedCamera moves each frame toward the target plus offset, clamped to min and
 * max, by a fraction that scales with frame time.
 */
using UnityEngine;
using Xunit;

public class ConstrainedCameraTests : SceneTest
{
    private static ConstrainedCamera Follow(Vector3 targetPosition)
    {
        var target = new GameObject("Target");
        target.transform.position = targetPosition;
        var camera = new GameObject("Camera").AddComponent<ConstrainedCamera>();
        camera.target = target.transform;
        camera.offset = new Vector3(0, 0, -10);
        camera.min = new Vector3(-50, -50, -50);
        camera.max = new Vector3(50, 50, 50);
        return camera;
    }

    [Fact]
    public void EachFrameClosesSmoothingTimesDeltaOfTheGapToTheClampedTarget()
    {
        ConstrainedCamera camera = Follow(new Vector3(100, 20, 0));

        EngineHost.Frame(0.02f);

        // Goal: (100, 20, 0) + (0, 0, -10), clamped to (50, 20, -10). One 0.02 s frame from the
        // origin covers a tenth of the gap.
        Assert.True(camera.transform.position == new Vector3(5, 2, -1));
    }
}
