/*
 * Prepares the folder named by BCS_SCANNER_DIR and writes card images into it as binary PGM (P5)
 * files. Connect must run first: it creates and empties the folder and sets the variable for this
 * process. Drop writes each image under a .tmp name and then renames it to .pgm, so the .pgm file
 * appears only once it is complete. CardOnDarkMargin draws the test card, and Scan calls
 * Scanner.Scan with fixed arguments.
 */
using System;
using System.IO;
using System.Text;

namespace BizCardSecretary.Tests
{
    /// <summary>
    /// 代替スキャナの給紙フォルダ（BCS_SCANNER_DIR）に名刺の PGM を置く
    /// </summary>
    static class ScannerFolder
    {
        public static readonly string Dir = Path.Combine(TestData.Dir, "scanner");

        public static void Connect()
        {
            Directory.CreateDirectory(Dir);
            foreach (string file in Directory.GetFiles(Dir))
            {
                File.Delete(file);
            }
            Environment.SetEnvironmentVariable("BCS_SCANNER_DIR", Dir);
        }

        public static void Drop(string name, int width, int height, Func<int, int, byte> pixel)
        {
            // The header gives the magic number, a comment, the width and height, and a maximum
            // value of 255, so one byte per pixel follows. For example, 200×120 gives 24000 data
            // bytes after the header.
            byte[] header = Encoding.ASCII.GetBytes(string.Format("P5\n# test card\n{0} {1}\n255\n", width, height));
            byte[] data = new byte[header.Length + width * height];
            header.CopyTo(data, 0);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Pixels are stored row by row, with the byte for (x, y) at header length +
                    // y·width + x.
                    data[header.Length + y * width + x] = pixel(x, y);
                }
            }
            File.WriteAllBytes(Path.Combine(Dir, name + ".tmp"), data);
            File.Move(Path.Combine(Dir, name + ".tmp"), Path.Combine(Dir, name + ".pgm"));
        }

        /// <summary>画像をグレースケールの名刺として置く</summary>
        public static void Drop(string name, System.Drawing.Bitmap image)
        {
            // The green channel of each pixel is taken as its gray level.
            Drop(name, image.Width, image.Height, (x, y) => image.GetPixel(x, y).G);
        }

        /// <summary>暗い余白の中に白い名刺（黒い文字の帯つき）</summary>
        public static byte CardOnDarkMargin(int x, int y)
        {
            // The card covers 20 ≤ x < 170 and 10 ≤ y < 100; everything else is margin with value
            // 12.
            bool card = x >= 20 && x < 20 + 150 && y >= 10 && y < 10 + 90;
            if (!card)
            {
                return 12;
            }
            // Inside the card, row 40 from x = 41 to 119 is the dark band (30), and every other
            // card pixel is 235.
            return (y == 40 && x > 40 && x < 120) ? (byte)30 : (byte)235;
        }

        public static bool Scan(BcsImage image)
        {
            return Scanner.Scan(image, 300, 0, 0, 217, 370, 40, 75, 20, 255, 0);
        }
    }
}
