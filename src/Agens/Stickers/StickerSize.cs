/*
 * Names three sticker sizes, from Small at 0 to Large at 2.
 */
namespace Agens.Stickers {
    using System;
    using UnityEngine;

    [Serializable]
    public enum StickerSize
    {
        Small,
        Medium,
        Large
    }
}
