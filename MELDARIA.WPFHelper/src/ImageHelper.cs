/*
 * Converts System.Drawing bitmaps into WPF objects: an image source via an in-memory PNG, and a
 * clip geometry built from a mask bitmap's white pixels. The mask conversion runs the image
 * conversion first, then reads the pixels back as BGRA bytes and turns each horizontal run of
 * white into a rectangle.
 */
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// 圖片公具類別。
    /// </summary>
    public class ImageHelper
    {
        /// <summary>
        /// convert 位圖成 WPF 所使用的圖形格式
        /// </summary>
        /// <param name="bmp">想要 convert 之 System.Drawing.Bitmap</param>
        /// <returns>WPF 圖片格式</returns>
        public static BitmapSource ConvertToBitmapSource(Bitmap bmp)
        {
            // Round-trips the bitmap through PNG in memory. The stream is handed to the decoder
            // and is not closed here.
            MemoryStream s = new MemoryStream();
            bmp.Save(s, System.Drawing.Imaging.ImageFormat.Png);

            PngBitmapDecoder decoder = new PngBitmapDecoder(s, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);

            return decoder.Frames[0]; 
        }
        /// <summary>
        /// 將位圖中的白色像素轉換成裁切區域
        /// </summary>
        /// <param name="bmpClip">裁切用之 System.Drawing.Bitmap</param>
        /// <returns>裁切區域</returns>
        public static PathGeometry ConvertToMaskClip(Bitmap bmpClip)
        {
            PathGeometry pg = new PathGeometry();
            // Bgra32 gives four bytes per pixel in blue, green, red, alpha order. The stride is
            // therefore width times 4 with no row padding, so nOffset can step straight through
            // all rows.
            BitmapSource bs = new FormatConvertedBitmap(ConvertToBitmapSource(bmpClip), PixelFormats.Bgra32, null, 0);
            int nStride = bs.PixelWidth * bs.Format.BitsPerPixel / 8;
            byte[] aryPixels = new byte[bs.PixelHeight * nStride];
            bs.CopyPixels(aryPixels, nStride, 0);

            int nOffset = 0;
            for (int y = 0; y < bs.PixelHeight; y++)
            {
                int nStart = -1;
                int x;
                for (x = 0; x < bs.PixelWidth; x++)
                {
                    // A pixel counts as white when blue, green and red are all 255; alpha is not
                    // checked.
                    if (aryPixels[nOffset] == 255 && aryPixels[nOffset + 1] == 255 && aryPixels[nOffset + 2] == 255)
                    {
                        if (nStart == -1)
                        {
                            nStart = x;
                        }
                    }
                    else if (nStart != -1)
                    {
                        // Each run of white pixels on a row becomes a one-pixel-high rectangle
                        // ending at column x, just past the last white pixel.
                        RectangleGeometry rg = new RectangleGeometry(new Rect(new System.Windows.Point(nStart, y), new System.Windows.Point(x, y + 1)));
                        // Example: on row 3, white pixels at columns 2–4 followed by a black pixel
                        // at 5 give the rectangle from (2,3) to (5,4).
                        pg.AddGeometry(rg);
                        nStart = -1;
                    }
                    nOffset += bs.Format.BitsPerPixel / 8;
                }
                // A run still open at the row end is closed at x, which now equals the pixel
                // width.
                if (nStart != -1)
                {
                    RectangleGeometry rg = new RectangleGeometry(new Rect(new System.Windows.Point(nStart, y), new System.Windows.Point(x, y + 1)));
                    pg.AddGeometry(rg);
                    nStart = -1;
                }
            }
            // Nonzero filling makes the clip area the union of all the row rectangles.
            pg.FillRule = FillRule.Nonzero;
            return pg;
        }
    }
}
