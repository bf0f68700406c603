/*
 * Wraps a native scanner driver through static P/Invoke calls and exposes static checks for
 * scanner presence, paper and calibration, plus calibration, cleaning and a grey scan into a
 * BcsImage. Most public methods clear the shared static error message first and set it to a
 * resource string or exception message on failure, so callers read ErrorMessage right after a
 * false return; because it is static, the last call wins. Scan drives the driver in a fixed order:
 * feed on, start scan, page dimensions, start page, then a block loop, and finally close the
 * image, feed the page, end the page and end the scan.
 */
using System;
using System.Runtime.InteropServices;

namespace BizCardSecretary
{
  /// <summary>
  /// スキャナ制御クラス
  /// </summary>
  public class Scanner
  {
// 未使用のため、warning回避
#pragma warning disable 414

    /// <summary>スキャナのデバイス名</summary>
    const string DEVICE_NAME = "Business Card";
    /// <summary>スキャナのドライバファイル名</summary>
    const string DLL_NAME = "A8100.dll";

    //
    // SCAN_MODEによっては調整が必要かも知れない。
    //

    /// <summary>1ブロックあたりのライン数。</summary>
    public const int LINE_PER_BLOCK = 40;

    /// <summary>SCAN_MODEはグレーモード</summary>
    public const short SCAN_GREY_MODE = 1;
    /// <summary>解像度200dpi</summary>
    public const short SCAN_200_DPI = 200;
    /// <summary>解像度300dpi</summary>
    public const short SCAN_300_DPI = 300;
    /// <summary>解像度400dpi</summary>
    public const short SCAN_400_DPI = 400;
    /// <summary>解像度600dpi＠未使用</summary>
    public const short SCAN_600_DPI = 600;
    /// <summary>解像度1200dpi＠未使用</summary>
    public const short SCAN_1200_DPI = 1200;

// 戻す
#pragma warning restore 414

    /// <summary>スキャナ関係のエラーメッセージ</summary>
    private static string _errorMessage;
    /// <summary>エラーメッセージプロパティ</summary>
    public static string ErrorMessage { get { return _errorMessage; } }

    //
    // スキャナドライバーのインポート関数
    // Cdeclを指定しているのは、クラス内に署名付きカスタム構造体を定義しているため。
    // デフォルトのStdcallだと、構造体のサイズが128バイト未満であることが必要。
    // また、Stdcallではexportした関数名に詰め物がされ、意図したエントリポイントが見つからない。
    // これは「name mangling」と呼ばれる。
    //
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool IO_HasScanner(string ModelName);
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool IO_Clean();
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool IO_IsCalibrationNeeded();
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool IO_CalibrateScanner(int papersource);
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int IO_StartScan();
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool IO_IsPaperOn();
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void IO_FeedOn();
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void IO_FeedOn_S(int Step);
    /// <summary>
    /// SetAttribute is a class, so it is passed by reference; [In, Out] copies any driver changes
    /// back into the managed object.
    /// </summary>
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool IO_GetPageDimension([In, Out]SetAttribute scan_param, ref long imgwide, ref long imghigh);
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool IO_StartScanPage([In, Out]SetAttribute scan_param, ref long imgwide, ref long imghigh);
    /// <summary>
    /// Scan treats the return value as the number of rows written into buf and counts zero or below
    /// as failure.
    /// </summary>
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int IO_GetImageBlock(IntPtr buf, Int16 line, [In, Out]SetAttribute scan_param, long w, long h);
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool IO_FeedPage();
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void IO_EndScanPage();
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void IO_EndScan();
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool IO_StopFeed();
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool IO_ScanImage(IntPtr p, string pImgFile, ref long imgwide, ref long imghigh);
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void IO_GetVidPid(ref long pdwVid, ref long pdwPid);
    [DllImport(DLL_NAME, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern bool IO_VerifyID(Int16 nVIDVal, Int16 nPIDVal);

    /// <summary>
    /// スキャナが備えているかどうか
    /// </summary>
    /// <returns>スキャナの有無</returns>
    public static bool HasScanner()
    {
      // Clearing first keeps a stale message from an earlier call from surviving a success.
      _errorMessage = "";
      // Calibration is checked before presence, so a scanner that needs calibration reports the
      // calibration message rather than the not-found one.
      if (IO_IsCalibrationNeeded())
      {
        _errorMessage = Resource.ERR_SCANNER_CALIBRATIONNEEDED;
        return false;
      }

      if (!IO_HasScanner(DEVICE_NAME))
      {
        _errorMessage = Resource.ERR_SCAN_HASSCANNER;
        return false;
      }
      return true;
    }

    /// <summary>
    /// 紙が給紙されているか
    /// </summary>
    /// <returns>紙の有無</returns>
    public static bool IsPaperOn()
    {
      // This returns false here only when no paper is seen and HasScanner also fails, leaving
      // ErrorMessage set by HasScanner. In every other case the result of a second paper query is
      // returned.
      if (IO_IsPaperOn()==false && HasScanner()==false)
      {
        return false;
      }
      return IO_IsPaperOn();
    }

    /// <summary>
    /// キャリブレーションが必要か
    /// </summary>
    /// <returns>キャリブレーションの必要有無</returns>
    public static bool IsCalibrationNeeded()
    {
      return IO_IsCalibrationNeeded();
    }

    /// <summary>
    /// スキャナのキャリブレーション
    /// </summary>
    /// <returns>処理成功有無</returns>
    public static bool CalibrateScanner()
    {
      bool ret;
      _errorMessage = "";
      // The driver is passed 0 for its papersource argument.
      ret = IO_CalibrateScanner(0);
      if (ret == false)
      {
        _errorMessage = Resource.ERR_SCAN_CALIBRATE;
        return false;
      }
      // The stepped feed is called with 1500 only after a successful calibration.
      IO_FeedOn_S(1500);

      return true;
    }

    /// <summary>
    /// スキャナの清掃
    /// </summary>
    /// <returns>処理成功有無</returns>
    public static bool CleanScanner()
    {
      // Cleared so a successful clean leaves no earlier message behind.
      _errorMessage = "";
      if (!IO_Clean())
      {
        _errorMessage = Resource.ERR_SCAN_CLEAN;
        return false;
      }

      return true;
    }

    /// <summary>
    /// スキャン実行
    /// </summary>
    /// <param name="bcsImage">スキャンイメージ領域</param>
    /// <param name="resolution">解像度</param>
    /// <param name="left">スキャン領域開始左座標</param>
    /// <param name="top">スキャン領域開始上座標</param>
    /// <param name="right">スキャン領域終了右座標</param>
    /// <param name="bottom">スキャン領域終了下座標</param>
    /// <param name="brightness">光度</param>
    /// <param name="contrast">コントラスト</param>
    /// <param name="gamma">ガンマ</param>
    /// <param name="highlight">ハイライト</param>
    /// <param name="shadow">シャドウ</param>
    public static bool Scan(BcsImage bcsImage, Int16 resolution,
      Int16 left, Int16 top, Int16 right, Int16 bottom,
      Int16 brightness, Int16 contrast, Int16 gamma, Int16 highlight, Int16 shadow)
    {
      // Cleared so that ErrorMessage stays empty when the scan succeeds.
      _errorMessage = "";

      // called at end of IO_StartScanPageRef
      // デバイスの初期化時、エラー検証などの機能を実行する。
      // Startボタンを押下し、スキャン処理を開始する前にコール必須
      IntPtr pBuf = IntPtr.Zero;
      // Any exception below becomes ErrorMessage with a false return, and the finally block's
      // cleanup runs on success and failure alike.
      try
      {
        IO_FeedOn();

        long imgWidth = 0;
        long imgHeight = 0;
        long currPos = 0;
        long line = 0;
        long prevLine = 0;
        int scanLine = 0;

        // A fresh SetAttribute starts from its field defaults, and only the caller's values below
        // overwrite them; others such as Ggamma = 10 are sent as they are.
        SetAttribute scanParam = new SetAttribute();
        //パラメータ設定
        scanParam.resolution = resolution;
        // Grey mode is forced whatever the caller wants, which matches the one byte per pixel used
        // for the row stride below.
        scanParam.scan_mode = SCAN_GREY_MODE;   // 256階調グレースケール
        scanParam.left = left;
        scanParam.top = top;
        scanParam.right = right;
        scanParam.bottom = bottom;
        scanParam.brightness = brightness;
        scanParam.contrast = contrast;
        scanParam.gamma = gamma;
        scanParam.highlight = highlight;
        scanParam.shadow = shadow;
        scanParam.qualityscan = 1;
        // called before any other operations in IO_StartScanPageRef
        if (IO_StartScan() != 1)
        {
          throw new Exception(Resource.ERR_SCAN_STARTSCAN);
        }
        // Retrieve current image dimension
        // スキャン領域取得
        if (!IO_GetPageDimension(scanParam, ref imgWidth, ref imgHeight))
        {
          throw new Exception(Resource.ERR_SCAN_PAGEDIMENSION);
        }
        // The driver may rewrite imgWidth and imgHeight here, and the values after this call size
        // the header, the stride and the loop.
        if (!IO_StartScanPage(scanParam, ref imgWidth, ref imgHeight))
        {
          throw new Exception(Resource.ERR_SCAN_STARTSCANPAGE);
        }

        // Windows Bitmap Specifications.
        // レコード長は4の倍数
        scanLine = (int)((imgWidth * 1) + 3) / 4 * 4;

        // The stream is opened before the header is created and lines are added. bcsImage.Close in
        // finally runs on every path.
        bcsImage.OpenFileStream();

        bcsImage.createBitmapHeader((UInt32)imgWidth, (UInt32)imgHeight, scanParam.resolution, scanParam.scan_mode, scanLine);

        // A loop to call IO_GetImageBlock until ending of the document
        // ドキュメント終端までループ
        while (currPos < imgHeight)
        {
          // pBuf is reset to zero at the end of every iteration, so this frees a block only if one
          // is still held.
          if (pBuf != IntPtr.Zero)
          {
            Marshal.FreeCoTaskMem(pBuf);
          }
          // Room is made for 40 full rows, e.g. a 704-byte stride gives 28160 bytes.
          pBuf = Marshal.AllocCoTaskMem(LINE_PER_BLOCK * scanLine);

          // retrieve image data
          // 1ブロック(40行)のイメージデータ取得
          line = IO_GetImageBlock(pBuf, (Int16)((LINE_PER_BLOCK <= (imgHeight - currPos)) ? LINE_PER_BLOCK : (imgHeight - currPos)), scanParam, imgWidth, imgHeight);

          // The request is min(40, rows left); with height 1000, position 960 asks for 40 and
          // position 980 for 20. A count of zero or below ends the scan with an error, which also
          // keeps the loop from spinning when currPos cannot advance.
          if (line <= 0)
          {
            throw new Exception(Resource.ERR_SCAN_GENERAL);
          }
          // A count above 40 is clamped to the requested size, so the copy below never reads past
          // the allocated block.
          if (line > LINE_PER_BLOCK)
          {
            line = (Int16)((LINE_PER_BLOCK <= (imgHeight - currPos)) ? LINE_PER_BLOCK : (imgHeight - currPos));
          }
          // Output image data
          // 画素データ取得
          Byte[] buffer = new Byte[line * scanLine];
          // Exactly line rows of scanLine bytes are copied, with no stride padding trimmed.
          Marshal.Copy(pBuf, buffer, 0, (int)line * scanLine);

          // The previous block's row count is passed along with the current one.
          bcsImage.addLine(line, prevLine, scanLine, buffer);

          // メモリ解放
          Marshal.FreeCoTaskMem(pBuf);
          pBuf = IntPtr.Zero;

          // The loop ends once the rows received reach imgHeight.
          currPos += line;
          prevLine = line;
        }
      }
      catch (Exception ex)
      {
        // Driver failures reach here as exceptions carrying resource strings, so that text becomes
        // ErrorMessage.
        _errorMessage = ex.Message;
        return false;
      }
      finally
      {
        // This frees a block that is still held when an exception struck between allocation and
        // the free in the loop.
        if (pBuf != IntPtr.Zero)
        {
          Marshal.FreeCoTaskMem(pBuf);
        }

        // Cleanup order is close the image, feed the page, end the page, then end the scan, after
        // success or failure.
        bcsImage.Close();

        IO_FeedPage();

        // end the process of scanning
        IO_EndScanPage();

        // End of scanning
        // スキャン処理の最後に実行
        IO_EndScan();
      }

      // Reached only when the block loop finished without an exception.
      return true;
    }

    /// <summary>
    /// スキャナに渡すデータ定義クラス
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public class SetAttribute
    {
      /// <summary>
      /// Sequential layout with Pack=1 places the 43 Int16 fields back to back as 86 bytes with no
      /// padding. The driver reads them by position, so field order and types must not change.
      /// </summary>
      public Int16 scan_mode = SCAN_GREY_MODE;     // ScanMode
      public Int16 scan_size;       // ScanSize
      public Int16 resolution = SCAN_400_DPI; // dpi
      public Int16 brightness;  // Brightness
      public Int16 contrast = 100; // Contrast
      public Int16 gamma;       // Gamma
      public Int16 highlight = 255; // Highlight
      public Int16 shadow;      // Shadow

      public Int16 Rbrightness; // Red Brightness
      public Int16 Rcontrast;   // Red Contrast
      public Int16 Rgamma;      // Red Gamma
      public Int16 Rhighlight;  // Red Highlight
      public Int16 Rshadow;     // Red Shadow

      public Int16 Gbrightness; // Green Brightness
      public Int16 Gcontrast;   // Green Contrast
      public Int16 Ggamma = 10;     // Green Gamma
      public Int16 Ghighlight;  // Green Highlight
      public Int16 Gshadow;     // Green Shadow

      public Int16 Bbrightness; // Blue Brightness
      public Int16 Bcontrast;   // Blue Contrast
      public Int16 Bgamma;      // Blue Gamma
      public Int16 Bhighlight;  // Blue Highlight
      public Int16 Bshadow;     // Blue Shadow

      public Int16 halftone_pattern;    // HalftoneMethod
      public Int16 delay;       // DelayTime
      public Int16 compress;    // CompressMode
      public Int16 trimedge;    // EdgeTrim
      public Int16 deskew;      // Deskew
      public Int16 scanpage;    // ScanPage
      public Int16 autoscan;    // AutoScan
      public Int16 papersource; // PaperSource
      public Int16 qualityscan = 1;     // QualityScan
      public Int16 BWthreshold; // BWThreshold
      public Int16 filter;      // Filter
      public Int16 inversion;   // InverseImage
      public Int16 colormatch;  // ColorMatching
      public Int16 channel;     // Channel
      public Int16 top;
      public Int16 left;
      /// <summary>
      /// Scan overwrites top, left, bottom and right with the caller's values, so these defaults
      /// apply only where a SetAttribute is used without them.
      /// </summary>
      public Int16 bottom = 360;    // image height
      public Int16 right = 220;  // image width
      public Int16 papertype;   // 1:3mm amt 2:3mm bw 3:5mm 4:5.1mm
      public Int16 exposure;    // rote level to convert analogue to digital
    }
  }
}
