/*
 * Atlas texture format, filter and wrap enums, plus a texture loader contract.
 */
using System;

namespace Spine 
{
	public enum Format { 
		Alpha, Intensity, LuminanceAlpha, RGB565, RGBA4444, RGB888, RGBA8888
	}

	public enum TextureFilter {
		Nearest, Linear, MipMap, MipMapNearestNearest, MipMapLinearNearest, MipMapNearestLinear, MipMapLinearLinear
	}

	public enum TextureWrap {
		MirroredRepeat, ClampToEdge, Repeat
	}

	public interface TextureLoader
	{
        void Load(AtlasPage page, String path);
        /// <summary>
        /// Object here resolves to System.Object through the using System directive.
        /// </summary>
        void Unload(Object texture);
    }
}
