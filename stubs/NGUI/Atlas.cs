// Stand-in for the NGUI UI plug-in's atlases (UIAtlas) and NGUITools: an atlas is a component that holds
// its material and its list of sprites, each a named part of the material's texture.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public enum Coordinates
    {
        Pixels
    }

    public class Sprite
    {
        public string name;
        public Rect outer;
        public Rect inner;
        public float paddingLeft;
        public float paddingRight;
        public float paddingTop;
        public float paddingBottom;
    }

    private readonly List<Sprite> _sprites = new List<Sprite>();

    public Material spriteMaterial { get; set; }

    public List<Sprite> spriteList
    {
        get { return _sprites; }
    }

    public Coordinates coordinates { get; set; }
}

public static class NGUITools
{
    public static void Destroy(Object obj)
    {
        Object.Destroy(obj);
    }
}
