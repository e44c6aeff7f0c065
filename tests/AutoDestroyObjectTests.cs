/*
 * Checks that AutoDestroyObject destroys its object only after its LifeTime of 0.1 s: the object
 * still exists at 0.06 s and is gone at 0.12 s.
 */
using UnityEngine;
using Xunit;

public class AutoDestroyObjectTests : SceneTest
{
    [Fact]
    public void ObjectIsDestroyedOnceLifeTimeHasPassedAndNotBefore()
    {
        var effect = new GameObject("Effect");
        effect.AddComponent<AutoDestroyObject>().LifeTime = 0.1f;

        EngineHost.Run(0.06f);
        Assert.True(effect != null);

        EngineHost.Run(0.06f);
        Assert.True(effect == null);
    }
}
