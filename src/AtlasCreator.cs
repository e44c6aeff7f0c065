/*
 * Builds a UIAtlas holding one sprite for one texture. Each builder makes a GameObject with a
 * UIAtlas and a material, then LoadTextureToAtlas turns the texture into a sprite entry, sets it
 * as the material's texture, syncs the atlas sprite list and releases temporary textures.
 * TryCreateOnePictureAtlas keeps built atlases in a static cache by name. Setting showStart in the
 * inspector builds one test atlas per test texture on the next frame.
 */
using LogUtility;
using Newtonsoft.Json;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using System.Collections.Generic;

public class AtlasCreator : MonoBehaviourExt {

  #region VARIABLE
  public Texture[] test_textures;

  /// <summary>
  /// Update clears this before building, so each time it is set the test atlases are built once.
  /// </summary>
  public bool showStart = false;

  #endregion

  /// <summary>
  /// Source data for one sprite: rect is the sprite area in texture pixels, and minX, maxX, minY
  /// and maxY are the transparent margins trimmed off the left, right, bottom and top.
  /// temporaryTexture marks a texture that ReleaseSprites destroys.
  /// </summary>
  class SpriteEntry {
    public Texture2D tex;
    public string name;
    public Rect rect;
    public int minX, maxX, minY, maxY;
    public bool temporaryTexture = false;
  }
  
  const int atlasPadding = 1;

  const int atlasSize = 1024;

  static bool unityPacking = true;

  /// <summary>
  /// Chooses CreateSprite_New over CreateSprite in LoadTextureToAtlas.
  /// </summary>
  public static bool newCreate = true;

  /// <summary>
  /// When false, CreateSprite_New skips the pixel scan and uses the whole texture.
  /// </summary>
  public static bool textureTrimming = true;

  /// <summary>
  /// Entries stay until RemoveAtlasFromCache. Removing an atlas only drops it from the cache; its
  /// GameObject is not destroyed.
  /// </summary>
  private static Dictionary<string, UIAtlas> _AtlasesCache = new Dictionary<string, UIAtlas>();


  void Update() {
    if (showStart) {
      showStart = false;
      StartFake();
    }
  }

  private void StartFake() {
    for (int i = 0; i < test_textures.Length; i++) {
      CreateTestAtlas(test_textures[i]);
    }
  }

  private UIAtlas CreateTestAtlas(Texture main_tex) {
    Shader spriteShader = Shader.Find("Unlit/Transparent Colored");

    Material material = new Material(spriteShader);
       
    GameObject atlasObject = new GameObject("Atlas_" + main_tex.name);

    UIAtlas atlas = atlasObject.AddComponent<UIAtlas>();
    atlas.spriteMaterial = material;
    atlas.transform.parent = transform;
     
    LoadTextureToAtlas(atlas, main_tex);
    
    return atlas;
  }

  /// <summary>
  /// Works like CreateOnePictureAtlas, but names the object from the texture and does not use the
  /// cache.
  /// </summary>
  public static UIAtlas CreatePreloadedOnePictureAtlas(Texture pic_texture, Transform atlasParent) {
    Shader spriteShader = MyUtil.standartBigShader;

    Material material = new Material(spriteShader);

    GameObject atlasObject = new GameObject("Fb_" + pic_texture.name);

    UIAtlas atlas = atlasObject.AddComponent<UIAtlas>();
    atlas.spriteMaterial = material;
    atlas.transform.parent = atlasParent;
    
    LoadTextureToAtlas(atlas, pic_texture);

    return atlas;
  }

  /// <summary>
  /// A cache hit returns the stored atlas and ignores pic_texture, so a second call with the same
  /// name but another texture still gets the first picture.
  /// </summary>
  public static UIAtlas TryCreateOnePictureAtlas(Texture pic_texture, string atlasName, Transform atlasParent) {
    UIAtlas atlas = null;
    if (_AtlasesCache.ContainsKey(atlasName)) {
      atlas = _AtlasesCache[atlasName];
    } else {
      atlas = CreateOnePictureAtlas(pic_texture, atlasName, atlasParent);
      _AtlasesCache.Add(atlasName, atlas);
    }

    return atlas;
  }

  public static void RemoveAtlasFromCache(string atlasName) {
    if (_AtlasesCache.ContainsKey(atlasName)) {
      _AtlasesCache.Remove(atlasName);
    }
  }

  public static UIAtlas CreateOnePictureAtlas(Texture pic_texture, string atlasName, Transform atlasParent) {
    Shader spriteShader = MyUtil.standartBigShader;

    Material material = new Material(spriteShader);

    GameObject atlasObject = new GameObject(atlasName);

    UIAtlas atlas = atlasObject.AddComponent<UIAtlas>();
    atlas.spriteMaterial = material;
    atlas.transform.parent = atlasParent;

    LoadTextureToAtlas(atlas, pic_texture);

    return atlas;
  }

  /// <summary>
  /// A null texture logs an error and leaves the atlas with its material but no sprites.
  /// </summary>
  static void LoadTextureToAtlas(UIAtlas atlas, Texture pic_texture) {

    if (pic_texture == null) {
      CustomLogger.LogError("There are some textures missing!");
      return;
    }

    SpriteEntry oneSprite = null;
    if (newCreate) {
      oneSprite = CreateSprite_New(pic_texture);
    } else {
      oneSprite = CreateSprite(pic_texture);
    }
    // CreateSprite_New gives no entry for a texture that is not a Texture2D or has no opaque pixel;
    // the atlas is then left without a texture or sprites, as for a null texture.
    if (oneSprite == null) {
      return;
    }
    List<SpriteEntry> sprites = new List<SpriteEntry>() {
        oneSprite
      };

    // Both sprite builders keep the original texture, so the material holds the whole image and
    // the sprite rect selects the opaque part.
    atlas.spriteMaterial.mainTexture = oneSprite.tex;
    
    ReplaceSprites(atlas, sprites);
    ReleaseSprites(sprites);
  }

  static bool CrateOnePicTexture(UIAtlas atlas, SpriteEntry sprite) {
    Texture2D tex = sprite.tex;


    if (CheckOneTexture(tex, sprite)) {
      atlas.spriteMaterial.mainTexture = tex;
      List<SpriteEntry> sprites = new List<SpriteEntry>() {
        sprite
      };
      ReleaseSprites(sprites);

      return true;
    }
    CustomLogger.LogError("Operation Canceled. The selected sprites can't fit into the atlas");
    return false; 
  }

  static bool CheckOneTexture(Texture2D tex, SpriteEntry sprite) {
    Rect rect = sprite.rect;
    tex = sprite.tex;
    sprite.rect = rect;
    return true; 
  }

  /// <summary>
  /// The as cast yields null for any texture that is not a Texture2D, such as a RenderTexture.
  /// </summary>
  static Texture2D GetTexture2D(Texture tex) {
    return tex as Texture2D;
  }

  /// <summary>
  /// Unlike CreateSprite_New, this never returns null. A texture that is not a Texture2D, or has no
  /// opaque pixel, gives an entry with no texture or name; otherwise the rect is the whole texture
  /// with zero margins.
  /// </summary>
  static SpriteEntry CreateSprite(Texture texture) {
    SpriteEntry set = new SpriteEntry();

    Texture2D oldTexture = GetTexture2D(texture);

    if (oldTexture == null)
      return set;

    // GetPixels32 needs a texture readable from script and returns rows starting from the bottom
    // row, so y counts rows from the bottom.
    Color32[] pixels = oldTexture.GetPixels32();

    int xmin = texture.width;
    int xmax = 0;
    int ymin = texture.height;
    int ymax = 0;
    int w = texture.width;
    int h = texture.height;

    // Finds the bounding box of pixels with nonzero alpha. For a fully transparent 64 by 64
    // texture, xmin stays 64 and xmax stays 0, so the width below is -63.
    for (int y = 0, yw = h; y < yw; ++y) {
      for (int x = 0, xw = w; x < xw; ++x) {
        Color32 c = pixels[y * xw + x];

        if (c.a != 0) {
          if (y < ymin) ymin = y;
          if (y > ymax) ymax = y;
          if (x < xmin) xmin = x;
          if (x > xmax) xmax = x;
        }
      }
    }

    int blockWidth = (xmax - xmin) + 1;
    int blockHeight = (ymax - ymin) + 1;

    if (blockWidth > 0 && blockHeight > 0) {
      set = new SpriteEntry();
      set.rect = new Rect(0, 0, texture.width, texture.height);
      set.tex = oldTexture;
      set.name = oldTexture.name;
      set.temporaryTexture = false;
    }

    return set;
  }

  /// <summary>
  /// Adds or updates one atlas sprite per entry, then drops every other sprite from the atlas list,
  /// so afterwards the list matches the entries.
  /// </summary>
  static void ReplaceSprites(UIAtlas atlas, List<SpriteEntry> sprites) {
    List<UIAtlas.Sprite> spriteList = atlas.spriteList;

    List<UIAtlas.Sprite> changedSprites = new List<UIAtlas.Sprite>();

    atlas.coordinates = UIAtlas.Coordinates.Pixels;

    for (int i = 0; i < sprites.Count; ++i) {
      SpriteEntry se = sprites[i];

      UIAtlas.Sprite sprite = AddSprite(spriteList, se);

      changedSprites.Add(sprite);
    }

    int size = spriteList.Count;

    // Walking backward means RemoveAt never shifts an index that is still to be visited.
    while (size > 0) {
      UIAtlas.Sprite sprite = spriteList[--size];
      if (!changedSprites.Contains(sprite)) spriteList.RemoveAt(size);
    }
  }

  /// <summary>
  /// A sprite found by name keeps its border widths, the gaps between inner and outer, clamped to
  /// the new rect. Example: outer 0..100 with inner 10..90 and a new rect of 0..50 gives inner
  /// 10..40.
  /// </summary>
  static UIAtlas.Sprite AddSprite(List<UIAtlas.Sprite> sprites, SpriteEntry se) {
    UIAtlas.Sprite sprite = null;

    foreach (UIAtlas.Sprite sp in sprites) {
      if (sp.name == se.name) {
        sprite = sp;
        break;
      }
    }

    if (sprite != null) {
      float left = sprite.inner.xMin - sprite.outer.xMin;
      float top = sprite.inner.yMin - sprite.outer.yMin;
      float right = sprite.outer.xMax - sprite.inner.xMax;
      float bottom = sprite.outer.yMax - sprite.inner.yMax;
      sprite.outer = se.rect;
      sprite.inner = se.rect;
      sprite.inner.xMin = Mathf.Max(sprite.inner.xMin + left, sprite.outer.xMin);
      sprite.inner.yMin = Mathf.Max(sprite.inner.yMin + top, sprite.outer.yMin);
      sprite.inner.xMax = Mathf.Min(sprite.inner.xMax - right, sprite.outer.xMax);
      sprite.inner.yMax = Mathf.Min(sprite.inner.yMax - bottom, sprite.outer.yMax);
    }
    else {
      sprite = new UIAtlas.Sprite();
      sprite.name = se.name;
      sprite.outer = se.rect;
      sprite.inner = se.rect;
      sprites.Add(sprite);
    }

    // Padding is each margin as a fraction of the sprite size, with a divisor of at least 1 so it
    // never divides by zero. Example: minX 8 on width 48 gives paddingLeft of about 0.17.
    float width = Mathf.Max(1f, sprite.outer.width);
    float height = Mathf.Max(1f, sprite.outer.height);
    sprite.paddingLeft = se.minX / width;
    sprite.paddingRight = se.maxX / width;
    sprite.paddingTop = se.maxY / height;
    sprite.paddingBottom = se.minY / height;

    return sprite;
  }

  /// <summary>
  /// Only entries flagged temporaryTexture lose their texture; the builders here set the flag to
  /// false.
  /// </summary>
  static void ReleaseSprites(List<SpriteEntry> sprites) {
    foreach (SpriteEntry se in sprites) {
      if (se.temporaryTexture) {
        NGUITools.Destroy(se.tex);
        se.tex = null;
      }
    }
  }
 
  /// <summary>
  /// Returns null for a texture that is not a Texture2D or has no opaque pixel; with trimming off,
  /// it returns the whole texture with zero margins.
  /// </summary>
  static SpriteEntry CreateSprite_New(Texture texture) {
    SpriteEntry set = null;

    Texture2D oldTexture = GetTexture2D(texture);

    if (oldTexture == null) {
      return set;
    }
    if (textureTrimming == false) {
      SpriteEntry cur = new SpriteEntry();
      cur.rect = new Rect(0, 0, oldTexture.width, oldTexture.height);
      cur.tex = oldTexture;
      cur.name = oldTexture.name;
      cur.temporaryTexture = false;
      set = cur;
      return set;
    }

    Color32[] pixels = oldTexture.GetPixels32();

    int xmin = texture.width;
    int xmax = 0;
    int ymin = texture.height;
    int ymax = 0;
    int w = texture.width;
    int h = texture.height;

    if (textureTrimming) {
      for (int y = 0, yw = h; y < yw; ++y) {
        for (int x = 0, xw = w; x < xw; ++x) {
          Color32 c = pixels[y * xw + x];

          if (c.a != 0) {
            if (y < ymin) ymin = y;
            if (y > ymax) ymax = y;
            if (x < xmin) xmin = x;
            if (x > xmax) xmax = x;
          }
        }
      }
    }
    else {
      xmin = 0;
      xmax = w - 1;
      ymin = 0;
      ymax = h - 1;
    }

    int blockWidth = (xmax - xmin) + 1;
    int blockHeight = (ymax - ymin) + 1;

    if (blockWidth > 0 && blockHeight > 0) {
      SpriteEntry cur = new SpriteEntry();
      // Flips the bottom-up row index for y. Example: h 64 with opaque rows 10..49 gives y 14 and
      // height 40.
      cur.rect = new Rect(xmin, h - 1 - ymax, blockWidth, blockHeight);

      // If the opaque box covers the whole texture, there is nothing to trim and the margins stay
      // zero.
      if (blockWidth == w && blockHeight == h) {
        cur.tex = oldTexture;
        cur.name = oldTexture.name;
        cur.temporaryTexture = false;
      }
      else {
        Color32[] newPixels = new Color32[blockWidth * blockHeight];

        for (int y = 0; y < blockHeight; ++y) {
          for (int x = 0; x < blockWidth; ++x) {
            int newIndex = y * blockWidth + x;
            int oldIndex = (ymin + y) * w + (xmin + x);

            newPixels[newIndex] = pixels[oldIndex];
          }
        }
        cur.temporaryTexture = false;
        cur.name = oldTexture.name;
        cur.tex = oldTexture;
        // Margins are in pixels. Example: width 64 with opaque columns 8..55 gives blockWidth 48,
        // minX 8 and maxX 64 - 48 - 8 = 8. minY counts bottom rows and maxY counts top rows.
        cur.minX = xmin;
        cur.maxX = w - blockWidth - xmin;
        cur.minY = ymin;
        cur.maxY = h - blockHeight - ymin;
      }

      set = cur;
    }
    return set;
  }

}
