/*
 * Checks that GetAttribute, called on a component or on a Type, finds an attribute declared on the
 * class itself.
 */
using System;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using Xunit;

public class AttributesExtensionsTests : SceneTest
{
    private class MarkAttribute : Attribute
    {
    }

    [Mark]
    private class Marked : MonoBehaviour
    {
    }

    private class MarkedByBase : Marked
    {
    }

    [Fact]
    public void FindsAnAttributeDeclaredOnTheClassItself()
    {
        var go = new GameObject("Holder");

        Assert.NotNull(go.AddComponent<Marked>().GetAttribute<MarkAttribute>());
        Assert.NotNull(typeof(Marked).GetAttribute<MarkAttribute>());
        // MarkedByBase inherits from Marked yet yields null, so the lookup does not search base
        // classes.
        Assert.Null(go.AddComponent<MarkedByBase>().GetAttribute<MarkAttribute>());
    }
}
