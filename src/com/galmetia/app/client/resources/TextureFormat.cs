/*
 * Integer ids for texture file formats, plus their file extensions. toString maps each id to a
 * dot-prefixed extension, and both TGA channel orders share ".tga".
 */
using System;
using com.quarevex;
using Object = System.Object;

namespace com.galmetia.app.client.resources
{
    public class TextureFormat : VGObject
    {
        /// <summary>
        /// UNKNOWN is -1, which keeps it apart from the ids that count up from 0.
        /// </summary>
        public const Int32 UNKNOWN = -1;
        public const Int32 PNG = 0;
        public const Int32 TGA_RGBA = 1;
        public const Int32 TGA_BGRA = 2;
        public const Int32 MMD = 3;
        public const Int32 JPG = 4;
        public const Int32 PVR = 5;

        public TextureFormat()
        {
        }

        public static string toString(int textureFormat)
        {
            switch (textureFormat)
            {
                case TextureFormat.MMD:
                    return ".mmd";
                case TextureFormat.PNG:
                    return ".png";
                case TextureFormat.PVR:
                    return ".pvr";
                case TextureFormat.JPG:
                    return ".jpg";
                case TextureFormat.TGA_RGBA:
                case TextureFormat.TGA_BGRA:
                // UNKNOWN and any unlisted id fall through to ".tga".
                default:
                    return ".tga";
            }
        }
    }
}
