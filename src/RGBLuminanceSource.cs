/*
 * Turns a Bitmap into one luminance byte per pixel for the ZXing decoder. The constructor computes
 * the whole grid once; getRow copies one row out of it, and Matrix returns that same array.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace BizCardSecretary
{
    /// <summary>
    /// ビットマップの輝度をQRコード解析に渡すためのクラス
    /// </summary>
    public class RGBLuminanceSource : com.google.zxing.LuminanceSource
    {
        private byte[] _luminances;

        public RGBLuminanceSource(Bitmap bitmap, int width, int height)
            : base(width, height)
        {
            // Row-major grid: the pixel at (x, y) is stored at index y * width + x.
            _luminances = new byte[width * height];

            // 32bit ARGBに変換して読み出し、輝度(0.299R + 0.587G + 0.114B)を求める
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                byte[] pixels = new byte[data.Stride * height];
                Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Rows are addressed by Stride, the byte length of one row including any
                        // padding. In 32bpp ARGB memory order each pixel is B, G, R, A, so i + 2
                        // is red and i is blue.
                        int i = y * data.Stride + x * 4;
                        // Weights are integers per 1000; for white (255, 255, 255) this gives
                        // (76245 + 149685 + 29070) / 1000 = 255.
                        _luminances[y * width + x] = (byte)((pixels[i + 2] * 299 + pixels[i + 1] * 587 + pixels[i] * 114) / 1000);
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        public override byte[] getRow(int y, byte[] row)
        {
            // Reuses the caller's buffer when it is long enough, otherwise allocates one; only the
            // first Width bytes are written.
            if (row == null || row.Length < Width)
            {
                row = new byte[Width];
            }
            System.Array.Copy(_luminances, y * Width, row, 0, Width);
            return row;
        }

        public override byte[] Matrix
        {
            // Hands out the internal array itself, so the decoder reads the same bytes the
            // constructor filled.
            get { return _luminances; }
        }
    }
}
