// 代替: 旧C#版 ZXing（名前空間 com.google.zxing）のうち BcsImage.DecodeQRCode が呼ぶ型だけ。
// 処理はすべて NuGet パッケージ ZXing.Net に引き渡す。
namespace com.google.zxing
{
    /// <summary>輝度データの基底（ZXing.Net の LuminanceSource）</summary>
    public abstract class LuminanceSource : ZXing.LuminanceSource
    {
        protected LuminanceSource(int width, int height)
            : base(width, height)
        {
        }
    }

    /// <summary>2値化済み画像</summary>
    public class BinaryBitmap
    {
        internal ZXing.BinaryBitmap _bitmap;

        public BinaryBitmap(ZXing.Binarizer binarizer)
        {
            _bitmap = new ZXing.BinaryBitmap(binarizer);
        }
    }

    /// <summary>読み取り結果</summary>
    public class Result
    {
        private string _text;

        public Result(string text)
        {
            _text = text;
        }

        public string Text
        {
            get { return _text; }
        }
    }

    /// <summary>バーコードリーダー</summary>
    public interface Reader
    {
        Result decode(BinaryBitmap image);
    }
}

namespace com.google.zxing.common
{
    /// <summary>画像全体で1つのしきい値を使う2値化</summary>
    public class GlobalHistogramBinarizer : ZXing.Common.GlobalHistogramBinarizer
    {
        public GlobalHistogramBinarizer(LuminanceSource source)
            : base(source)
        {
        }
    }
}

namespace com.google.zxing.qrcode
{
    /// <summary>QRコードリーダー（見つからなければ null）</summary>
    public class QRCodeReader : Reader
    {
        public Result decode(BinaryBitmap image)
        {
            ZXing.Result result = new ZXing.QrCode.QRCodeReader().decode(image._bitmap);
            // When no code is found, ZXing.Net returns null and so does this stub, whereas the old
            // com.google.zxing QRCodeReader.decode throws ReaderException; Result keeps only the
            // text.
            return result == null ? null : new Result(result.Text);
        }
    }
}
