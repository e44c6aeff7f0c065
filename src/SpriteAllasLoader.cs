/*
 * Makes the sibling UISprite draw from a runtime-loaded atlas. Once static content is ready, it
 * asks BackgroundAssetManager for the atlas holding the current sprite name and assigns atlas and
 * name together when it arrives. Start loads at once only when loading from assets is on and
 * content is already ready; in every other case it waits for the StaticContentHandler callback.
 */
using Assets.Scripts.UtilScripts.Loaders;

using LogUtility;

using NortetiaClient;

using UtilScripts.Common;

[UnityEngine.RequireComponent(typeof(UISprite))]
public class SpriteAllasLoader : NewAssets.Scripts.UtilScripts.MonoBehaviourExt
{
    [UnityEngine.SerializeField]
    private UISprite _Sprite;

    private UISprite Sprite
    {
        get { return _Sprite == null ? _Sprite = GetComponent<UISprite>() : _Sprite; }
    }

    private void Start()
    {
        if (NewAssets.Scripts.UtilScripts.GameSettings.loadFromAssets && StaticContentHandler.instance.isReady)
        {
            LoadAtlas(Sprite.spriteName);
        }
        else
        {
            StaticContentHandler.instance.AddCallback(OnStaticContentReady);
        }
    }

    public void SetSpriteName(string spriteName)
    {
        // Changes only the name; no atlas is requested here.
        Sprite.spriteName = spriteName;
    }

    public void OnStaticContentReady()
    {
        LoadAtlas(Sprite.spriteName);
    }

    public void OnSpriteNameChanged(string spriteName)
    {
        if (NewAssets.Scripts.UtilScripts.GameSettings.loadFromAssets && NewAssets.Scripts.UtilScripts.ApplicationExt.IsPlaying)
        {
            // Assigns the locally found atlas at once, then requests the loaded one, which
            // replaces it when the callback runs.
            UIAtlas atlas = NewAssets.Scripts.UtilScripts.AtlasHandler.GetAtlasForSprite(spriteName);
            SetAltasAndSprite(atlas, spriteName);
            LoadAtlas(spriteName);
        }
    }

    private void LoadAtlas(string spriteName)
    {
        BackgroundAssetManager.Instance.LoadAtlasForSprite(spriteName, OnAtlasLoaded(spriteName));
    }

    private System.Action<UIAtlas> OnAtlasLoaded(string spriteName)
    {
        // The closure captures spriteName, so a late callback applies the name that was requested,
        // not the sprite's current one.
        System.Action<UIAtlas> onAtlasLoaded = (atlas) =>
                                               {
                                                   // A null atlas is logged and leaves the sprite as it
                                                   // was.
                                                   if (atlas == null)
                                                   {
                                                       CustomLogger.LogError("OnAtlasLoaded atlas == null for " + spriteName);
                                                       return;
                                                   }

                                                   SetAltasAndSprite(atlas, spriteName);
                                               };

        return onAtlasLoaded;
    }

    private void SetAltasAndSprite(UIAtlas atlas, string spriteName)
    {
        Sprite.SetAltasAndSprite(atlas, spriteName);
    }
}
