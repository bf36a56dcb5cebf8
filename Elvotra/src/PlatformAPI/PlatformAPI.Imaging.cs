/*
 * Declares the managed shapes needed to call a native imaging library through COM interop: two COM
 * interfaces, the structs they fill in, and enums of flag and format values. IImage and
 * IBitmapImage are imported by Guid as IUnknown-based interfaces. BitmapData is filled by LockBits
 * and must be handed back to UnlockBits. BlendFunction's four bytes take their values from the
 * AlphaFormat, BlendOperation, BlendFlags and SourceConstantAlpha enums.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace PlatformAPI
{
    public enum AlphaFormat : byte
    {
        AC_SRC_ALPHA = 1
    }

    /// <summary>
    /// Field order and types matter because a C# struct is laid out sequentially and this one is
    /// passed by reference to native code; LockBits fills it and UnlockBits must receive that same
    /// data back.
    /// </summary>
    public struct BitmapData
    {
        public uint Width;
        public uint Height;
        public int Stride;

        public PixelFormatID PixelFormat;
        public System.IntPtr Scan0;
        public System.IntPtr Reserved;
    }

    public enum BlendFlags : byte
    {
        Zero = 0,
    }

    /// <summary>
    /// The fields are plain bytes, so enum values such as BlendOperation.AC_SRC_OVER or
    /// AlphaFormat.AC_SRC_ALPHA must be cast to byte when filled in; SourceConstantAlpha runs from
    /// Transparent (0) to Opaque (255).
    /// </summary>
    public struct BlendFunction
    {
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }

    public enum BlendOperation : byte
    {
        AC_SRC_OVER = 0,
    }

    public enum BufferDisposalFlag
    {
        BufferDisposalFlagNone = 0,
        BufferDisposalFlagGlobalFree = 1,
        BufferDisposalFlagCoTaskMemFree = 2,
        BufferDisposalFlagUnmapView = 3,
    }

    /// <summary>
    /// Methods are declared in native slot order, and COM calls dispatch by position, so inserting,
    /// removing or reordering any of them here would call the wrong native function.
    /// </summary>
    [ComImport, ComVisible(true), Guid("327ABDAA-072B-11D3-9D7B-0000F81EF32E"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBitmapImage
    {
        uint GetSize(out Size size);
        uint GetPixelFormatID(out PixelFormatID pixelFormat);

        uint LockBits(ref Rectangle rect, uint flags, PixelFormatID pixelFormat,
          out BitmapData lockedBitmapData);

        uint UnlockBits(ref BitmapData lockedBitmapData);

        uint GetPalette();
        uint SetPalette();
    }

    [ComImport, ComVisible(true), Guid("327ABDA9-072B-11D3-9D7B-0000F81EF32E"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IImage
    {
        uint GetPhysicalDimension(out Size size);
        uint GetImageInfo(out ImageInfo info);
        uint SetImageFlags(uint flags);
        uint Draw(IntPtr hdc, ref Rectangle dstRect, IntPtr NULL);
        uint PushIntoSink();
        uint GetThumbnail(uint thumbWidth, uint thumbHeight,
          out IImage thumbImage);
    }

    /// <summary>
    /// The four GuidPart fields together fill the first 16 bytes, so they must stay first and stay
    /// uint for every later field to line up with the native layout.
    /// </summary>
    public struct ImageInfo
    {
        public uint GuidPart1;
        public uint GuidPart2;
        public uint GuidPart3;
        public uint GuidPart4;

        public PixelFormatID pixelFormat;

        public uint Width;
        public uint Height;
        public uint TileWidth;
        public uint TileHeight;

        public double Xdpi;
        public double Ydpi;

        public uint Flags;
    }

    public enum InterpolationHint
    {
        InterpolationHintDefault = 0,
        InterpolationHintNearestNeighbor = 1,
        InterpolationHintBilinear = 2,
        InterpolationHintAveraging = 3,
        InterpolationHintBicubic = 4
    }

    /// <summary>
    /// Each combined value packs a format index in the low byte, the bits per pixel in the second
    /// byte, and flag bits from 0x00010000 upward. For example, PixelFormat24bppRGB is 8 | (24
    /// &lt;&lt; 8) | 0x00020000, which is 0x00021808. PixelFormatUndefined and PixelFormatDontCare
    /// share 0, and PixelFormatMax is 15, one past the highest index used (14).
    /// </summary>
    public enum PixelFormatID
    {
        PixelFormatIndexed = 0x00010000,
        PixelFormatGDI = 0x00020000,
        PixelFormatAlpha = 0x00040000,
        PixelFormatPAlpha = 0x00080000,
        PixelFormatExtended = 0x00100000,
        PixelFormatCanonical = 0x00200000,
        PixelFormatUndefined = 0,
        PixelFormatDontCare = 0,

        PixelFormat1bppIndexed = 1 | (1 << 8) | PixelFormatIndexed | PixelFormatGDI,
        PixelFormat4bppIndexed = 2 | (4 << 8) | PixelFormatIndexed | PixelFormatGDI,
        PixelFormat8bppIndexed = 3 | (8 << 8) | PixelFormatIndexed | PixelFormatGDI,

        PixelFormat16bppRGB555 = 5 | (16 << 8) | PixelFormatGDI,
        PixelFormat16bppRGB565 = 6 | (16 << 8) | PixelFormatGDI,
        PixelFormat16bppARGB1555 = 7 | (16 << 8) | PixelFormatAlpha | PixelFormatGDI,

        PixelFormat24bppRGB = 8 | (24 << 8) | PixelFormatGDI,
        PixelFormat32bppRGB = 9 | (32 << 8) | PixelFormatGDI,

        PixelFormat32bppARGB = 10 | (32 << 8) | PixelFormatAlpha | PixelFormatGDI | PixelFormatCanonical,
        PixelFormat32bppPARGB = 11 | (32 << 8) | PixelFormatAlpha | PixelFormatPAlpha | PixelFormatGDI,

        PixelFormat48bppRGB = 12 | (48 << 8) | PixelFormatExtended,
        PixelFormat64bppARGB = 13 | (64 << 8) | PixelFormatAlpha | PixelFormatCanonical | PixelFormatExtended,
        PixelFormat64bppPARGB = 14 | (64 << 8) | PixelFormatAlpha | PixelFormatPAlpha | PixelFormatExtended,

        PixelFormatMax = 15
    }

    public enum SourceConstantAlpha : byte
    {
        Transparent = 0,
        Opaque = 255
    }
}
