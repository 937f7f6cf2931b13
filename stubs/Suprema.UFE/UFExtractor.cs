// Stand-in for the outside fingerprint extractor/matcher library, which is not in the repo and
// can't be had here. BMP loading and drawing are real. The template is a plain map of ridge
// orientations, not minutiae, and WSQ images are refused.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Suprema
{
    /// <summary>
    /// Loads a BMP into one grey byte a pixel (weights 299, 587 and 114 per thousand) and draws
    /// such bytes back as an opaque grey bitmap stretched over a rectangle. Extract needs an image
    /// of at least 64 by 64 pixels, and both TemplateSize and the buffer of at least 260 bytes. It
    /// splits the image into a 16 by 16 grid, finds each block's ridge angle from summed gradient
    /// products, and sets quality to the mean block coherence times 100, so 0 to 100. It never
    /// reads DetectCore, UseSIF, Mode or resolution.
    /// </summary>
    public enum UFE_STATUS
    {
        ERR_SUCCESS = 0,
        ERROR = -1,
        ERR_LOAD_IMAGE_FAILED = -2,
        ERR_WSQ_NOT_SUPPORTED = -3,
        ERR_INVALID_PARAMETERS = -4,
        ERR_TEMPLATE_SIZE_TOO_SMALL = -5,
        ERR_NO_RIDGES = -6,
    }

    public enum UFE_MODE
    {
        UFE_MODE_SFR200,
        UFE_MODE_SFR300,
        UFE_MODE_SFR300v2,
        UFE_MODE_SFR300v2_Ver2,
        UFE_MODE_SFR500,
        UFE_MODE_SFR600,
        UFE_MODE_CUSTOM,
    }

    public class UFExtractor
    {
        // Template layout: the template type (2 bytes, little-endian), the grid's columns and rows,
        // then one byte a block, row by row: 0 where the block shows no clear ridges, else the
        // ridge angle in degrees (0 to 179) plus 1.
        internal const int GRID = 16;
        internal const int HEADER_SIZE = 4;
        internal const int TEMPLATE_LENGTH = HEADER_SIZE + GRID * GRID;
        private const int MIN_BLOCK_SIDE = 4;
        // Below this mean squared gradient a block is flat, and below this coherence its
        // gradients point every way: neither shows a ridge.
        private const double MIN_ENERGY = 100.0;
        private const double MIN_COHERENCE = 0.3;

        public bool DetectCore { get; set; }
        public int TemplateSize { get; set; } = TEMPLATE_LENGTH;
        public bool UseSIF { get; set; }
        public UFE_MODE Mode { get; set; } = UFE_MODE.UFE_MODE_CUSTOM;
        public int nTemplateType { get; set; } = 2001;

        public static UFE_STATUS LoadImageFromBMPFile(string filename, out byte[] image, out int width, out int height)
        {
            image = null;
            width = 0;
            height = 0;
            Bitmap bitmap;
            try
            {
                using (Image source = Image.FromFile(filename))
                    bitmap = new Bitmap(source);
            }
            catch (Exception)
            {
                return UFE_STATUS.ERR_LOAD_IMAGE_FAILED;
            }
            using (bitmap)
            {
                width = bitmap.Width;
                height = bitmap.Height;
                int[] pixels = new int[width * height];
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                try
                {
                    Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
                image = new byte[pixels.Length];
                for (int i = 0; i < pixels.Length; i++)
                {
                    int r = (pixels[i] >> 16) & 0xFF, g = (pixels[i] >> 8) & 0xFF, b = pixels[i] & 0xFF;
                    image[i] = (byte)((r * 299 + g * 587 + b * 114) / 1000);
                }
            }
            return UFE_STATUS.ERR_SUCCESS;
        }

        public static UFE_STATUS LoadImageFromWSQFile(string filename, out byte[] image, out int width, out int height)
        {
            image = null;
            width = 0;
            height = 0;
            return UFE_STATUS.ERR_WSQ_NOT_SUPPORTED;
        }

        public static void GetErrorString(UFE_STATUS status, out string text)
        {
            switch (status)
            {
                case UFE_STATUS.ERR_SUCCESS: text = "Success"; break;
                case UFE_STATUS.ERR_LOAD_IMAGE_FAILED: text = "Image file is missing or can't be read"; break;
                case UFE_STATUS.ERR_WSQ_NOT_SUPPORTED: text = "WSQ images are not supported by the stand-in library"; break;
                case UFE_STATUS.ERR_INVALID_PARAMETERS: text = "Invalid parameters"; break;
                case UFE_STATUS.ERR_TEMPLATE_SIZE_TOO_SMALL: text = "Template size is too small"; break;
                case UFE_STATUS.ERR_NO_RIDGES: text = "No fingerprint ridges found in the image"; break;
                default: text = "Error"; break;
            }
        }

        public static void DrawImage(Graphics g, Rectangle rect, byte[] image, int width, int height)
        {
            if (image == null || width <= 0 || height <= 0 || image.Length < width * height)
                return;
            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                int[] pixels = new int[width * height];
                for (int i = 0; i < pixels.Length; i++)
                    pixels[i] = unchecked((int)0xFF000000) | image[i] << 16 | image[i] << 8 | image[i];
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                try
                {
                    Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
                g.DrawImage(bitmap, rect);
            }
        }

        public UFE_STATUS Extract(byte[] image, int width, int height, int resolution, byte[] template, ref int templateSize, ref int quality)
        {
            if (image == null || template == null || width < GRID * MIN_BLOCK_SIDE || height < GRID * MIN_BLOCK_SIDE || image.Length < width * height)
                return UFE_STATUS.ERR_INVALID_PARAMETERS;
            if (TemplateSize < TEMPLATE_LENGTH || template.Length < TEMPLATE_LENGTH)
                return UFE_STATUS.ERR_TEMPLATE_SIZE_TOO_SMALL;

            byte[] blocks = new byte[GRID * GRID];
            double coherenceSum = 0;
            for (int by = 0; by < GRID; by++)
            {
                for (int bx = 0; bx < GRID; bx++)
                {
                    double coherence;
                    blocks[by * GRID + bx] = BlockOrientation(image, width, height,
                        bx * width / GRID, by * height / GRID, (bx + 1) * width / GRID, (by + 1) * height / GRID, out coherence);
                    coherenceSum += coherence;
                }
            }
            if (coherenceSum == 0)
                return UFE_STATUS.ERR_NO_RIDGES;

            template[0] = (byte)(nTemplateType & 0xFF);
            template[1] = (byte)((nTemplateType >> 8) & 0xFF);
            template[2] = GRID;
            template[3] = GRID;
            Array.Copy(blocks, 0, template, HEADER_SIZE, blocks.Length);
            templateSize = TEMPLATE_LENGTH;
            quality = (int)Math.Round(100 * coherenceSum / blocks.Length);
            return UFE_STATUS.ERR_SUCCESS;
        }

        // Ridge angle of the block [x0, x1) x [y0, y1) from its summed gradient products, as
        // stored in a template; coherence is 0 where the block shows no ridge.
        private static byte BlockOrientation(byte[] image, int width, int height, int x0, int y0, int x1, int y1, out double coherence)
        {
            double gxx = 0, gyy = 0, gxy = 0;
            int count = 0;
            for (int y = Math.Max(y0, 1); y < Math.Min(y1, height - 1); y++)
            {
                for (int x = Math.Max(x0, 1); x < Math.Min(x1, width - 1); x++)
                {
                    int gx = image[y * width + x + 1] - image[y * width + x - 1];
                    int gy = image[(y + 1) * width + x] - image[(y - 1) * width + x];
                    gxx += gx * gx;
                    gyy += gy * gy;
                    gxy += gx * gy;
                    count++;
                }
            }
            coherence = 0;
            if (count == 0 || (gxx + gyy) / count < MIN_ENERGY)
                return 0;
            coherence = Math.Sqrt((gxx - gyy) * (gxx - gyy) + 4 * gxy * gxy) / (gxx + gyy);
            if (coherence < MIN_COHERENCE)
            {
                coherence = 0;
                return 0;
            }
            // Ridges run across the dominant gradient direction.
            double degrees = 0.5 * Math.Atan2(2 * gxy, gxx - gyy) * 180 / Math.PI + 90;
            return (byte)((int)Math.Round(degrees) % 180 + 1);
        }
    }
}
