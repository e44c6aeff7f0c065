/*
 * Drives Spineboy's input through EngineHost's axis and button values, then checks the model's
 * position, shot count and body state.
 */
using UnityEngine;
using Xunit;

public class SpineboyBeginnerInputTests : SceneTest
{
    [Fact]
    public void UpdateMovesByTheAxisShootsWhileFireIsHeldAndJumpsOncePerPress()
    {
        var model = GameObject.Find("Spineboy").GetComponent<SpineboyBeginnerModel>();
        int shots = 0;
        model.ShootEvent += () => shots++;
        EngineHost.Axis("Horizontal", -1f);
        EngineHost.Button("Fire1", true);
        EngineHost.Button("Jump", true);

        EngineHost.Run(0.5f);
        // Full left axis for 0.5 s moves x to -5, about 10 units per second.
        Assert.Equal(-5f, model.transform.position.x, 3);
        // Holding Fire shoots repeatedly, 4 or 5 times depending on frame timing.
        Assert.InRange(shots, 4, 5);
        Assert.Equal(SpineBeginnerBodyState.Jumping, model.state);

        EngineHost.Button("Fire1", false);
        int fired = shots;
        EngineHost.Run(1f);
        Assert.Equal(SpineBeginnerBodyState.Running, model.state);
        // Releasing Fire stops the shots, and after the jump the state returns to running.
        Assert.Equal(fired, shots);

        // Only a fresh press after a release jumps again.
        EngineHost.Button("Jump", false);
        EngineHost.Button("Jump", true);
        EngineHost.Frame();
        Assert.Equal(SpineBeginnerBodyState.Jumping, model.state);
    }
}
