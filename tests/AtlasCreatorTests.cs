/*
 * Tests AtlasCreator, which wraps one texture in a UIAtlas whose single sprite is trimmed to the
 * opaque pixels. It also keeps built atlases in a cache by name and can build test atlases from
 * its own fields.
 */
using UnityEngine;
using Xunit;

public class AtlasCreatorTests : SceneTest
{
    /// <summary>
    /// An 8 x 8 picture, opaque where x is in 2..5 and the row from the bottom in 1..3, or all over.
    /// </summary>
    private static Texture2D Picture(string name, bool full = false)
    {
        // Pixel i has x = i % 8 and lies in row i / 8 from the bottom, the order SetPixels32
        // takes.
        var pixels = new Color32[64];
        for (int i = 0; i < 64; i++)
            if (full || i % 8 >= 2 && i % 8 <= 5 && i / 8 >= 1 && i / 8 <= 3)
                pixels[i].a = 255;
        var texture = new Texture2D(8, 8) { name = name };
        texture.SetPixels32(pixels);
        return texture;
    }

    [Fact]
    public void TheOneSpriteIsThePictureTrimmedToItsOpaquePixels()
    {
        Transform parent = new GameObject("Atlases").transform;
        Texture2D picture = Picture("face");

        UIAtlas atlas = AtlasCreator.CreateOnePictureAtlas(picture, "FaceAtlas", parent);

        Assert.Equal("FaceAtlas", atlas.name);
        Assert.Same(parent, atlas.transform.parent);
        Assert.Same(picture, atlas.spriteMaterial.mainTexture);
        Assert.Equal(UIAtlas.Coordinates.Pixels, atlas.coordinates);
        UIAtlas.Sprite sprite = Assert.Single(atlas.spriteList);
        Assert.Equal("face", sprite.name);
        // Opaque columns 2..5 give x 2 and width 4. Rows 1..3 from the bottom give height 3 and,
        // counted from the top, y = 8 - 4 = 4. Each padding is the empty pixels on its side over
        // the sprite's size: 2/4 left and right, 4/3 above, 1/3 below.
        Assert.Equal(new Rect(2, 4, 4, 3), sprite.outer);
        Assert.Equal(new Rect(2, 4, 4, 3), sprite.inner);
        Assert.Equal(new[] { 0.5f, 0.5f, 4f / 3, 1f / 3 }, new[] { sprite.paddingLeft, sprite.paddingRight, sprite.paddingTop, sprite.paddingBottom });

        UIAtlas whole = AtlasCreator.CreatePreloadedOnePictureAtlas(Picture("wall", true), parent);
        // The preloaded form names the atlas Fb_ plus the texture name. A fully opaque picture
        // keeps all 8 by 8 pixels.
        Assert.Equal("Fb_wall", whole.name);
        Assert.Equal(new Rect(0, 0, 8, 8), Assert.Single(whole.spriteList).outer);
    }

    [Fact]
    public void TheCacheGivesTheAtlasBuiltFirstUnderANameUntilItIsRemovedAndNoPictureGivesNoSprite()
    {
        UIAtlas first = AtlasCreator.TryCreateOnePictureAtlas(Picture("a"), "Cached", null);
        try
        {
            // A second build under the same name returns the cached atlas and ignores the new
            // picture. The finally block clears the entry so that later builds start afresh.
            Assert.Same(first, AtlasCreator.TryCreateOnePictureAtlas(Picture("b"), "Cached", null));
        }
        finally
        {
            AtlasCreator.RemoveAtlasFromCache("Cached");
        }
        UIAtlas second = null;
        // A null texture logs a warning yet still yields an atlas, with no sprite. A new Texture2D
        // has alpha 0 throughout, so it gives no sprite either.
        string log = CaptureLog(() => second = AtlasCreator.TryCreateOnePictureAtlas(null, "Cached", null));
        AtlasCreator.RemoveAtlasFromCache("Cached");

        Assert.NotSame(first, second);
        Assert.Empty(second.spriteList);
        Assert.Contains("There are some textures missing!", log);
        Assert.Empty(AtlasCreator.CreateOnePictureAtlas(new Texture2D(8, 8), "Blank", null).spriteList);
    }

    [Fact]
    public void TickingShowStartBuildsOneTestAtlasPerTestTexture()
    {
        // Setting showStart and running one frame must build an Atlas_ child for each test texture
        // and clear the flag.
        var creator = new GameObject("Creator").AddComponent<AtlasCreator>();
        creator.test_textures = new Texture[] { Picture("a"), Picture("b") };
        creator.showStart = true;

        EngineHost.Frame();

        Assert.False(creator.showStart);
        Assert.Equal("a", creator.transform.Find("Atlas_a").GetComponent<UIAtlas>().spriteList[0].name);
        Assert.NotNull(creator.transform.Find("Atlas_b").GetComponent<UIAtlas>());
    }
}
