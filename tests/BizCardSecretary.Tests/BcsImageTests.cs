/*
 * Writes a 300×300 QR code with margin 4 as a BMP to BcsImage.TempBmpFileName, the file
 * DecodeQRCode reads, and expects the encoded text back.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Xunit;

namespace BizCardSecretary.Tests
{
    public class BcsImageTests
    {
        [Fact]
        public void DecodeQRCodeReadsTheCodeFromTheScannedImage()
        {
            BcsImage image = new BcsImage();
            ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter();
            writer.Format = ZXing.BarcodeFormat.QR_CODE;
            writer.Options = new ZXing.Common.EncodingOptions { Width = 300, Height = 300, Margin = 4 };
            using (Bitmap qr = writer.Write("TICKET-1234-5678"))
            {
                qr.Save(image.TempBmpFileName, ImageFormat.Bmp);
            }

            Assert.Equal("TICKET-1234-5678", image.DecodeQRCode());
        }
    }
}
