/*
 * Tests SpriteAllasLoader on fresh objects: the atlas arrives asynchronously after start, an atlas
 * already loaded is reused, and a sprite that no atlas holds is logged and left unchanged.
 * GameSettings.loadFromAssets, reset to false by SceneTest, selects the asset path.
 */
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using Xunit;

public class SpriteAllasLoaderTests : SceneTest
{
    private static SpriteAllasLoader Loader(string spriteName)
    {
        var loader = new GameObject("Icon").AddComponent<SpriteAllasLoader>();
        loader.SetSpriteName(spriteName);
        return loader;
    }

    [Fact]
    public void OnStartTheAtlasLoadsOnceTheStaticContentIsReady()
    {
        GameSettings.loadFromAssets = true;
        UISprite waiting = Loader("eye_icon").GetComponent<UISprite>();

        // One frame is not enough, but within 0.1 s the atlas is RaidAtlas.
        EngineHost.Frame();
        Assert.Null(waiting.atlas);
        EngineHost.Run(0.1f);
        Assert.Equal("RaidAtlas", waiting.atlas.name);

        UISprite atOnce = Loader("eye_open_icon").GetComponent<UISprite>();
        EngineHost.Run(0.1f);
        // A second sprite from the same atlas gets the same atlas object.
        Assert.Same(waiting.atlas, atOnce.atlas);
        Assert.Equal("eye_open_icon", atOnce.spriteName);
    }

    [Fact]
    public void ANewSpriteNameTakesTheKnownAtlasAtOnceWhenLoadingFromAssets()
    {
        UISprite known = Loader("eye_icon").GetComponent<UISprite>();
        EngineHost.Run(0.1f);
        SpriteAllasLoader loader = Loader("eye_icon");
        UISprite sprite = loader.GetComponent<UISprite>();

        // With loadFromAssets off a name change leaves the atlas unset, but with it on the loaded
        // atlas is taken at once.
        loader.OnSpriteNameChanged("eye_open_icon");
        Assert.Null(sprite.atlas);

        GameSettings.loadFromAssets = true;
        loader.OnSpriteNameChanged("eye_open_icon");
        Assert.Same(known.atlas, sprite.atlas);
        Assert.Equal("eye_open_icon", sprite.spriteName);
    }

    [Fact]
    public void ASpriteNoAtlasHoldsIsLoggedAndLeftAsItIs()
    {
        UISprite sprite = Loader("no_such_sprite").GetComponent<UISprite>();

        string log = CaptureLog(() => EngineHost.Run(0.1f));

        Assert.Contains("OnAtlasLoaded atlas == null for no_such_sprite", log);
        Assert.Null(sprite.atlas);
        Assert.Equal("no_such_sprite", sprite.spriteName);
    }
}
