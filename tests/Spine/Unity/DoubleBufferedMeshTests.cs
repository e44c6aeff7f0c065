/*
 * Checks that DoubleBufferedMesh alternates between two distinct meshes, handing back the first
 * one again on the third call.
 */
using Spine.Unity;
using UnityEngine;
using Xunit;

public class DoubleBufferedMeshTests
{
    [Fact]
    public void GetNextMeshGivesItsTwoMeshesInTurn()
    {
        var buffer = new DoubleBufferedMesh();

        Mesh first = buffer.GetNextMesh(), second = buffer.GetNextMesh();

        Assert.NotSame(first, second);
        Assert.Same(first, buffer.GetNextMesh());
        Assert.Same(second, buffer.GetNextMesh());
    }
}
