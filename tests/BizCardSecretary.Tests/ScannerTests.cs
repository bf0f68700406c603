/*
 * Tests the scanner path against a simulated scanner folder. A page is dropped, scanned into a
 * BcsImage, and its temp bitmap is checked pixel by pixel, or it is cropped and saved as a JPEG. A
 * uniform page is used to show that cropping fails. Each test calls ScannerFolder.Connect before
 * dropping a page and scanning.
 */
using System.Drawing;
using Xunit;

namespace BizCardSecretary.Tests
{
    public class ScannerTests
    {
        [Fact]
        public void ScanWritesTheWaitingCardUprightAndFeedsItOut()
        {
            ScannerFolder.Connect();
            // 幅は4の倍数でなく、高さは1ブロック（40行）の倍数でない
            ScannerFolder.Drop("card", 103, 87, (x, y) => (byte)((x + 2 * y) % 256));
            Assert.True(Scanner.IsPaperOn());

            BcsImage image = new BcsImage();
            Assert.True(ScannerFolder.Scan(image), Scanner.ErrorMessage);

            // The scan must also feed the page out, so no paper is left waiting afterwards.
            Assert.False(Scanner.IsPaperOn());
            using (Bitmap bmp = new Bitmap(image.TempBmpFileName))
            {
                Assert.Equal(new Size(103, 87), bmp.Size);
                // The points cover the first and last columns, rows 39 and 40 on each side of the
                // 40-row block boundary, and the last row 86; at (5, 40) the expected red value is
                // (5 + 80) % 256 = 85.
                foreach (Point p in new[] { new Point(0, 0), new Point(102, 0), new Point(5, 39), new Point(5, 40), new Point(50, 86) })
                {
                    Assert.Equal((p.X + 2 * p.Y) % 256, bmp.GetPixel(p.X, p.Y).R);
                }
            }
        }

        [Fact]
        public void CropKeepsOnlyTheCardAndTheJpegHasItsSize()
        {
            ScannerFolder.Connect();
            ScannerFolder.Drop("card", 200, 120, ScannerFolder.CardOnDarkMargin);
            BcsImage image = new BcsImage();
            Assert.True(ScannerFolder.Scan(image), Scanner.ErrorMessage);

            Assert.True(image.CropBitmap(), image.ErrorMessage);
            string jpeg = TestData.NewFile(".jpg");
            Assert.True(image.CreateJpgFile(jpeg), image.ErrorMessage);
            image.Close();

            using (Image card = Image.FromFile(jpeg))
            {
                // Cropping the 200 by 120 page drawn by CardOnDarkMargin must leave exactly 150 by
                // 90 in the saved JPEG.
                Assert.Equal(new Size(150, 90), card.Size);
            }
        }

        [Fact]
        public void CropFailsOnABlankPage()
        {
            ScannerFolder.Connect();
            // Every pixel has the same value 240, so the scan itself succeeds but cropping must
            // return false with ERR_SCAN_CROPTOOMATCH.
            ScannerFolder.Drop("blank", 200, 120, (x, y) => 240);
            BcsImage image = new BcsImage();
            Assert.True(ScannerFolder.Scan(image), Scanner.ErrorMessage);

            Assert.False(image.CropBitmap());
            Assert.Equal(Resource.ERR_SCAN_CROPTOOMATCH, image.ErrorMessage);
        }
    }
}
