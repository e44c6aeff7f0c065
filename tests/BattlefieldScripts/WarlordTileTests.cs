/*
 * Checks that SetDepth gives each column of a WarlordTile its own depth band 5 apart: with base
 * 10, the columns start at 5, 10 and 15, and the sprites in a column count up by one.
 */
using System.Collections.Generic;
using BattlefieldScripts;
using UnityEngine;
using Xunit;

public class WarlordTileTests : SceneTest
{
    private static List<UISprite> Sprites(int count)
    {
        var sprites = new List<UISprite>();
        for (int i = 0; i < count; i++)
            sprites.Add(new GameObject("Sprite").AddComponent<UISprite>());
        return sprites;
    }

    [Fact]
    public void SetDepthGivesTheColumnsBandsFiveApart()
    {
        var tile = new GameObject("Tile").AddComponent<WarlordTile>();
        tile.column1 = Sprites(2);
        tile.column2 = Sprites(2);
        tile.column3 = Sprites(1);

        tile.SetDepth(10);

        Assert.Equal(new[] { 5, 6, 10, 11, 15 }, new[] { tile.column1[0].depth, tile.column1[1].depth, tile.column2[0].depth, tile.column2[1].depth, tile.column3[0].depth });
    }
}
