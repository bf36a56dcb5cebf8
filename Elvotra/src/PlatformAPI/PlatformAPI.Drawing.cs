using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PlatformAPI
{
    public class DrawingAPI
    {
        #region Other API

        /// <summary>
        /// Performs a bit-block transfer of the color data corresponding to
        /// a rectangle of pixels from the specified source device context into
        /// a destination device context.
        /// </summary>
        /// <param name="hdcDest">Handle to the destination device context.</param>
        /// <param name="nXDest">
        /// The leftmost x-coordinate of the destination rectangle (in pixels).
        /// </param>
        /// <param name="nYDest">
        /// The topmost y-coordinate of the destination rectangle (in pixels).
        /// </param>
        /// <param name="nWidth">
        /// The width of the source and destination rectangles (in pixels).
        /// </param>
        /// <param name="nHeight">
        /// The height of the source and the destination rectangles (in pixels).
        /// </param>
        /// <param name="hdcSrc">Handle to the source device context.</param>
        /// <param name="nXSrc">
        /// The leftmost x-coordinate of the source rectangle (in pixels).
        /// </param>
        /// <param name="nYSrc">
        /// The topmost y-coordinate of the source rectangle (in pixels).
        /// </param>
        /// <param name="dwRop">Raster-operation code.</param>
        /// <returns>True if succeeded, false otherwise.</returns>
        [DllImport("coredll.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, // handle to destination DC (device context)
            int nXDest, // x-coord of destination rectangle's upper-left corner
            int nYDest, // y-coord of destination rectangle's upper-left corner
            int nWidth, // width of destination rectangle
            int nHeight, // height of destination rectangle
            IntPtr hdcSrc, // handle to source DC
            int nXSrc, // x-coordinate of source rectangle's upper-left corner
            int nYSrc, // y-coordinate of source rectangle's upper-left corner
            uint dwRop // raster operation code
            );

        /// <summary>
        /// Raster-operation code for BitBlt that copies the source rectangle unchanged onto the
        /// destination.
        /// </summary>
        public const uint SRCCOPY = 0x00CC0020;

        #endregion

        #region AlphaBlend

        /// <summary>
        /// Displays bitmaps that have transparent or semitransparent pixels.
        /// </summary>
        /// <param name="hdcDest">
        /// Handle to the destination device context.
        /// </param>
        /// <param name="nXDest">
        /// Specifies the x-coordinate, in logical units, of the upper-left corner
        /// of the destination rectangle.
        /// </param>
        /// <param name="nYDest">
        /// Specifies the y-coordinate, in logical units, of the upper-left corner
        /// of the destination rectangle.
        /// </param>
        /// <param name="nWidthDst">
        /// Specifies the width used to stretch or compress the bitmap.
        /// </param>
        /// <param name="nHeightDst">
        /// Specifies the height used to stretch or compress the bitmap.
        /// </param>
        /// <param name="hdcSrc">Handle to the device context.</param>
        /// <param name="nXSrc">
        /// Specifies the x-coord, in logic units, of the upper-left corner 
        /// of the source rectangle.
        /// </param>
        /// <param name="nYSrc">
        /// Specifies the y-coord, in logic units, of the upper-left corner
        /// of the source rectangle.
        /// </param>
        /// <param name="nWidthSrc">
        /// Specifies the width, in logic units, of the source rectangle.
        /// </param>
        /// <param name="nHeightSrc">
        /// Specifies the height, in logic units, of the source rectangle.
        /// </param>
        /// <param name="blendFunction">
        /// Specifies the alpha-blending function for source and destination
        /// bitmaps, a constant alpha value, and alpha-blending format.
        /// </param>
        /// <returns>
        /// Returns TRUE if the bitmap was successfully displayed, or FALSE
        /// otherwise.
        /// </returns>
        [DllImport("coredll.dll")]
        public static extern bool AlphaBlend ( 
            IntPtr hdcDest,       // handle to destination device context
            int nXDest,           // x-coord of upper-left corner
            int nYDest,           // y-coord of upper-left corner
            int nWidthDst,        // destination width
            int nHeightDst,       // destination height
            IntPtr hdcSrc,        // handle to source device context
            int nXSrc,            // x-coord of upper-left corner
            int nYSrc,            // y-coord of upper-left corner
            int nWidthSrc,        // source width
            int nHeightSrc,       // source height
            BlendFunction blendFunction // alpha-blending function
        );

        #endregion
    }

    /// <summary>
    /// This class shares its name with DrawingAPI.AlphaBlend, so the native call below has to be
    /// qualified.
    /// </summary>
    public static class AlphaBlend
    {
        /// <summary>
        /// Draws the whole image at (x, y) at its own size, blended with what is already there.
        /// transp is a constant alpha: 0 leaves the destination unchanged, 255 draws the image
        /// opaque, and 128 mixes the two about half and half.
        /// </summary>
        public static void DrawAlpha(Graphics gx, Bitmap image
            , byte transp, int x, int y)
        {
            // A Graphics over the bitmap is needed only to get a source device context. The using
            // block disposes it after that context is released.
            using (Graphics gSurface = Graphics.FromImage(image))
            {
                // Both device contexts must be released before either Graphics is drawn on again
                // or disposed.
                IntPtr dstImageHdc = gx.GetHdc();
                IntPtr srcImageHdc = gSurface.GetHdc();

                BlendFunction blend = new BlendFunction();
                // AC_SRC_OVER is the only blend operation AlphaBlend defines, and BlendFlags must
                // be Zero.
                blend.BlendOp = (byte)BlendOperation.AC_SRC_OVER;
                blend.BlendFlags = (byte)BlendFlags.Zero;
                blend.SourceConstantAlpha = transp;

                // 0 ignores any per-pixel alpha in the bitmap, so only SourceConstantAlpha
                // controls transparency.
                blend.AlphaFormat = 0;

                // The source and destination rectangles are the same size, so the image is not
                // stretched.
                DrawingAPI.AlphaBlend(dstImageHdc, x, y, image.Width
                    , image.Height, srcImageHdc, 0, 0, image.Width
                    , image.Height, blend);

                gx.ReleaseHdc(dstImageHdc);
                gSurface.ReleaseHdc(srcImageHdc);
            }
        }
    }
}
