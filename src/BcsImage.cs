/*
 * Manages a scanned card image through one temp bitmap file in the system temp folder. A scan
 * starts with OpenFileStream. Next, createBitmapHeader writes a full-size grayscale bitmap
 * skeleton, and addLine fills in pixel rows block by block through the same open stream.
 * CropBitmap then rewrites that file through the native library, CreateJpgFile reloads it into BMP
 * and writes a JPEG, and DecodeQRCode reads it on its own. _fileStream and _bmp are the shared
 * state: Close releases both, and each loader calls it first so only one image is held at a time.
 * Failures return false or an empty string and leave the reason in _errorMessage.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace BizCardSecretary
{
    /// <summary>
    /// 名刺画像管理
    /// </summary>
    public class BcsImage : BcsObject
    {
        #region Win32構造体

        // ビットマップファイルフォーマット
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct T_BITMAPFILEHEADER
        {
            /// <summary>
            /// Sequential with Pack = 1, the five fields marshal to 14 bytes with no gap after
            /// bfType. This matters because createBitmapHeader writes the marshalled bytes straight
            /// into the file.
            /// </summary>
            public UInt16 bfType;
            public UInt32 bfSize;
            public UInt16 bfReserved1;
            public UInt16 bfReserved2;
            public UInt32 bfOffBits;
        }

        /// <summary>
        /// Packed the same way, this marshals to 40 bytes (nine 4-byte and two 2-byte fields).
        /// createBitmapHeader stores that size in biSize and uses it in the pixel data offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct T_BMPINFOHEADER
        {
            public UInt32 biSize;
            public UInt32 biWidth;
            public UInt32 biHeight;
            public UInt16 biPlanes;
            public UInt16 biBitCount;
            public UInt32 biCompression;
            public UInt32 biSizeImage;
            public UInt32 biXPixPerMeter;
            public UInt32 biYPixPerMeter;
            public UInt32 biClrUsed;
            public UInt32 biClrImportant;
        }

        /// <summary>
        /// One 4-byte palette entry, in blue, green, red, reserved order; 256 of them make the
        /// 1024-byte gray table.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct T_RGBQUAD
        {
            public byte rgbBlue;
            public byte rgbGreen;
            public byte rgbRed;
            public byte rgbReserved;
        }
        #endregion


        #region Win32 API(Dynamic Link Library)

        /// <summary>
        /// Native routine that gets the address of a whole bitmap file image in memory and its byte
        /// length by reference. CropBitmap treats a nonzero return as failure and, on success,
        /// reads back as many bytes as the call leaves in size.
        /// </summary>
        [DllImport("CropBitmap.dll", EntryPoint = "CropBitmap")]
        private static extern int CropBitmap(IntPtr bitmap, ref int size);

        #endregion

        #region コンストラクタ
        public BcsImage()
        {
            // The name is fixed, so every instance works on the same file in the temp folder.
            this._tempFileName = Path.Combine(Path.GetTempPath(), "temp.bmp");
            this._fileStream = null;
            this._bmp = null;
            this._jpegFileName = "";
        }
        #endregion

        #region プロパティ
        public Bitmap     BMP               { get { return this._bmp;              } }
        public string     TempBmpFileName   { get { return this._tempFileName;      } }
        public string     JpegFileName      { get { return this._jpegFileName;      } }

        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 読み取り、書き込み用のファイルをオープンする
        /// </summary>
        public bool OpenFileStream()
        {
            // Close comes first so that a previous stream or bitmap does not keep the temp file
            // open while it is deleted and recreated.
            Close();

            if (File.Exists(this._tempFileName))
            {
                File.Delete(this._tempFileName);
            }
            try
            {
                // FileMode.Create gives an empty file. This stream stays open for
                // createBitmapHeader and addLine, which write through it without checking it.
                this._fileStream = new FileStream(this._tempFileName, FileMode.Create);
            }
            catch (Exception ex)
            {
                this._errorMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保持しているすべてのファイルを閉じる
        /// </summary>
        public void Close()
        {
            // Each member is set to null after release, so calling Close twice, or before anything
            // was opened, does nothing more.
            if (this._fileStream != null)
            {
                this._fileStream.Close();
                this._fileStream = null;
            }
            if (this._bmp != null)
            {
                this._bmp.Dispose();
                this._bmp = null;
            }
            // The JPEG name is cleared too, so JpegFileName only reports a file written since the
            // last Close.
            this._jpegFileName = "";
        }

        /// <summary>
        /// ビットマップファイルからの初期化
        /// </summary>
        public bool InitWithExistingFile(string fileName)
        {
            Close();

            try
            {
                // The stream is kept in _fileStream instead of being closed here, because a bitmap
                // read from a stream needs that stream open for as long as the bitmap is used.
                this._fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                this._bmp = (Bitmap)Bitmap.FromStream(this._fileStream);
            }
            catch (Exception ex)
            {
                this._errorMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 画像を回転させる
        /// </summary>
        /// <param name="left">falseの場合は右回転</param>
        public void Rotate(bool left)
        {
            // Rotate270 turns the picture 90 degrees counterclockwise. BMP must already be loaded.
            this._bmp.RotateFlip(left ? RotateFlipType.Rotate270FlipNone : RotateFlipType.Rotate90FlipNone);
        }

        /// <summary>
        /// 指定されたファイル名で保存する
        /// </summary>
        public bool Save(string fileName)
        {
            try
            {
                // A bitmap built from a stream needs that stream until it is written, so it is
                // encoded into memory first, in its own format. This then releases this object's
                // handle on the source file before writing.
                MemoryStream memoryStream = new MemoryStream();
                this._bmp.Save(memoryStream, this._bmp.RawFormat);
                if (this._fileStream != null)
                {
                    this._fileStream.Close();
                    this._fileStream = null;
                }
                // Once the source stream is closed, the bytes can go to any path, including the
                // file they were read from.
                File.WriteAllBytes(fileName, memoryStream.ToArray());
            }
            catch (Exception ex)
            {
                this._errorMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 一時ビットマップファイルを削除する
        /// </summary>
        public bool DeleteTempFile()
        {
            // A missing temp file counts as success.
            if (File.Exists(this._tempFileName))
            {
                try
                {
                    File.Delete(this._tempFileName);
                }
                catch(Exception ex)
                {
                    this._errorMessage = ex.Message;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 外部ライブラリで一時ビットマップファイルをトリミングする
        /// </summary>
        public bool CropBitmap()
        {
            // The message is reset so that a true result leaves no old error behind.
            this._errorMessage = "";

            // ファイルが掴みっぱなしだと自分でいじれないので、閉じる
            FileStream streamReader = null;
            BinaryWriter streamWriter = null;
            IntPtr pBmp = IntPtr.Zero;
            try
            {
                // まずファイルからバイト配列を取得
                // ファイルサイズを取得
                FileInfo info = new FileInfo(this._tempFileName);
                // The length is cast to int to match the int size the native call takes.
                int fileSize = (int)info.Length;

                streamReader =
                        new FileStream(this._tempFileName, FileMode.Open, FileAccess.Read);
                var streamBinaryReader = new BinaryReader(streamReader);

                // BITMAP用のバイト配列取得
                byte[] bmp = streamBinaryReader.ReadBytes(fileSize);

                // 掴んでいたファイルを放す
                streamReader.Close();
                streamReader = null;

                // Win32APIにビットマップのポインタとしてアクセスするには
                // アンマネージメモリ上で確保する必要がある
                pBmp = Marshal.AllocCoTaskMem(bmp.Length);
                Marshal.Copy(bmp, 0, pBmp, bmp.Length);

                // トリミング実行
                int ret = CropBitmap(pBmp, ref fileSize);
                // A nonzero result becomes the crop error message through the catch below, which
                // stores it and returns false.
                if (ret != 0)
                {
                    throw new Exception(Resource.ERR_SCAN_CROPTOOMATCH);
                }
                // トリミングしたビットマップのバイト配列取得
                byte[] cropped = new byte[fileSize];
                // fileSize now holds the length the native call left behind, so only that prefix
                // of the buffer is copied out. The buffer itself was allocated at the original
                // file length.
                Marshal.Copy(pBmp, cropped, 0, fileSize);

                // アンマネージメモリの解放
                Marshal.FreeCoTaskMem(pBmp);
                // Setting the pointer to zero keeps the finally block from freeing the same memory
                // a second time.
                pBmp = IntPtr.Zero;

                // 元のファイルに上書きで保存
                FileStream fs = File.Open(this._tempFileName, FileMode.Create);
                // FileMode.Create truncates the temp file, so the cropped image replaces it
                // entirely, and closing the writer also closes fs.
                streamWriter = new BinaryWriter(fs);
                streamWriter.Write(cropped, 0, cropped.Length);
                streamWriter.Close();
                streamWriter = null;
            }
            catch (Exception ex)
            {
                this._errorMessage = ex.Message;
                return false;
            }
            finally
            {
                // 残存リソースを解放する
                if (pBmp != IntPtr.Zero)
                {
                    // This runs on both paths. After an exception it releases whatever was still
                    // allocated or open at the point of failure; the null and zero values set
                    // earlier mark what is already released.
                    Marshal.FreeCoTaskMem(pBmp);
                }
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// jpeg画像の作成
        /// </summary>
        public bool CreateJpgFile(string fileName)
        {
            // The temp bitmap is then reloaded through InitWithExistingFile. That call runs Close,
            // which clears JpegFileName, and keeps the temp file open through _fileStream until
            // the next Close, OpenFileStream or Save.
            this._errorMessage = "";

            // 生成した一時ファイルをもとにInitとってこないとならない
            if (!this.InitWithExistingFile(this._tempFileName))
            {
                return false;
            }

            try
            {
                // The target folder is created when it is missing, so a path into a new subfolder
                // still works.
                if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                }
                this._bmp.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                // The name is recorded only after a successful save, so a failure leaves
                // JpegFileName empty.
                this._jpegFileName = fileName;
            }
            catch (Exception ex)
            {
                this._errorMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// ＱＲコードを解析して文字列を取り出す
        /// </summary>
        public string DecodeQRCode()
        {
            // Decoding uses a fresh Bitmap loaded from the temp file, not BMP, so it sees the file
            // as it is now written, including any crop. An empty result means either decode
            // returned null or an exception was caught.
            var decodeString = "";

            // ビットマップを一時ファイルから取得
            using (Bitmap bmp = new Bitmap(this._tempFileName))
            {
                try
                {
                    com.google.zxing.Reader barcode_reader = new com.google.zxing.qrcode.QRCodeReader();
                    com.google.zxing.Result result = null;

                    // The bitmap is turned into luminance values. GlobalHistogramBinarizer then
                    // reduces them to black and white with one threshold for the whole image
                    // before QRCodeReader looks for a code.
                    com.google.zxing.LuminanceSource source = new RGBLuminanceSource(bmp, bmp.Width, bmp.Height);

                    var binaryBitmap = new com.google.zxing.BinaryBitmap(
                        new  com.google.zxing.common.GlobalHistogramBinarizer(source)
                    );
                    result = barcode_reader.decode(binaryBitmap);

                    if (result != null)
                    {
                        decodeString = result.Text;
                    }
                }
                catch (Exception ex)
                {
                    decodeString = "";
                    // The resource message is followed by the exception text in parentheses.
                    this._errorMessage = string.Format("{0}({1})", Resource.ERR_SCAN_DECODEQR, ex.Message);

                }
                finally
                {
                    bmp.Dispose();
                }
            }

            return decodeString;
        }


        /// <summary>
        /// ビットマップのヘッダーとカラーテーブルを一時ファイルに書き込む
        /// </summary>
        public void createBitmapHeader(
              UInt32 nImgW
            , UInt32 nImgH
            , Int16 nDPI
            , Int16 nColorMode
            , int nBytesPerLine
        ) 
        {
            // Lays out a complete 8-bit grayscale bitmap file before any pixels arrive: the file
            // header, the info header, a 256-entry gray palette, and then the file extended to its
            // final size so addLine can seek back into the pixel area. Only nColorMode 1 is
            // handled; any other value writes nothing. _fileStream must already be open from
            // OpenFileStream.
            int nDataSize;
            T_BITMAPFILEHEADER bmpHf = new T_BITMAPFILEHEADER();
            bmpHf.bfType = 0x4D42;
            bmpHf.bfSize = 0;
            bmpHf.bfReserved1 = 0;
            bmpHf.bfReserved2 = 0;
            T_BMPINFOHEADER bmpHd = new T_BMPINFOHEADER();

            bmpHd.biSize = (UInt32)Marshal.SizeOf(typeof(T_BMPINFOHEADER));
            bmpHd.biWidth = nImgW;
            // biHeight is unsigned here, so the height is always positive, and by the bitmap
            // standard the rows are then stored bottom-up. That is why addLine fills the file from
            // its end.
            bmpHd.biHeight = nImgH;
            bmpHd.biPlanes = 1;
            switch (nColorMode)
            {
                case 1:
                    {
                        bmpHd.biBitCount = 8;
                        bmpHd.biCompression = 0;
                        bmpHd.biSizeImage = 0;
                        // Converts dots per inch to pixels per meter, with 1 inch = 0.0254 m: 300
                        // DPI gives 3000000 / 254 = 11811 after integer division. The multiply
                        // happens in int, so no Int16 value overflows.
                        bmpHd.biXPixPerMeter = (UInt32)((nDPI * 10000) / 254);
                        bmpHd.biYPixPerMeter = (UInt32)((nDPI * 10000) / 254);
                        bmpHd.biClrUsed = 0;
                        bmpHd.biClrImportant = 0;
                        switch (bmpHd.biBitCount)
                        {
                            // 256階調画像(Grayscale)用
                            case 8:
                                {
                                    T_RGBQUAD[] FourTable = new T_RGBQUAD[256];
                                    for (int i = 0; i < 256; i++)
                                    {
                                        // Entry i has equal red, green and blue at level i, so
                                        // pixel byte 0 is black and 255 is white.
                                        FourTable[i].rgbBlue = (Byte)(i);
                                        FourTable[i].rgbGreen = (Byte)(i);
                                        FourTable[i].rgbRed = (Byte)(i);
                                        FourTable[i].rgbReserved = 0;
                                    }
                                    // Pixel data starts after the two headers and the palette: 14
                                    // + 40 + 4 × 256 = 1078 bytes.
                                    bmpHf.bfOffBits = (UInt32)(Marshal.SizeOf(typeof(T_BITMAPFILEHEADER)) + bmpHd.biSize + (Marshal.SizeOf(typeof(T_RGBQUAD)) * 256));
                                    // nBytesPerLine is taken as the stored row length, so any row
                                    // padding must already be in it. For example, 1000 bytes per
                                    // line and 600 lines give 1078 + 600000 = 601078 bytes.
                                    bmpHf.bfSize = (UInt32)(bmpHf.bfOffBits + (nBytesPerLine * nImgH));

                                    nDataSize = Marshal.SizeOf(bmpHf);
                                    byte[] pData = new byte[nDataSize];
                                    // Each struct is marshalled into a pinned byte array and
                                    // written as raw bytes. The handle is freed once those bytes
                                    // are written.
                                    GCHandle gch = GCHandle.Alloc(pData, GCHandleType.Pinned);
                                    Marshal.StructureToPtr(bmpHf, gch.AddrOfPinnedObject(), false);
                                    this._fileStream.Write(pData, 0, nDataSize);
                                    gch.Free();

                                    nDataSize = Marshal.SizeOf(bmpHd);
                                    pData = new byte[nDataSize];
                                    gch = GCHandle.Alloc(pData, GCHandleType.Pinned);
                                    Marshal.StructureToPtr(bmpHd, gch.AddrOfPinnedObject(), false);
                                    this._fileStream.Write(pData, 0, nDataSize);
                                    gch.Free();

                                    foreach (T_RGBQUAD oneRGBQUAD in FourTable)
                                    {
                                        nDataSize = Marshal.SizeOf(oneRGBQUAD);
                                        pData = new byte[nDataSize];
                                        gch = GCHandle.Alloc(pData, GCHandleType.Pinned);
                                        Marshal.StructureToPtr((Object)oneRGBQUAD, gch.AddrOfPinnedObject(), false);
                                        this._fileStream.Write(pData, 0, nDataSize);
                                        gch.Free();
                                    }


                                    break;
                                }
                        }

                        // 以上の情報でBitmapファイルを作成する
                        this._fileStream.Seek(bmpHf.bfSize - 1, SeekOrigin.Begin);
                        // Seeking to the last byte and writing one zero grows the file to bfSize
                        // in one step, so the pixel area exists before addLine writes into it. The
                        // stream is then left at the file end, where addLine starts.
                        this._fileStream.Write(new byte[] { 0 }, 0, 1);
                        this._fileStream.Seek(0, SeekOrigin.End);
                        break;
                    }
            }
        }




        /// <summary>
        /// Writes one block of lImgLinePerBlock rows, working from the end of the file toward the
        /// header. The stream should sit at the end of the previous block, so it seeks back over
        /// that block (lImgLineOfLastBlock rows, 0 on the first call) plus the new one. With
        /// 100-line blocks of 1000 bytes, the first call seeks back 100000 from the end; the second
        /// seeks back 200000 and writes just before the first block.
        /// </summary>
        public void addLine(
          long lImgLinePerBlock
        , long lImgLineOfLastBlock
        , int nBytesPerLine
        , byte[] data
        )
        {
            // data must hold at least nBytesPerLine × lImgLinePerBlock bytes.
            this._fileStream.Seek(-((lImgLinePerBlock + lImgLineOfLastBlock) * nBytesPerLine), SeekOrigin.Current);
            // 該当のデータだけ書き込む
            this._fileStream.Write(data, 0, (int)(nBytesPerLine * lImgLinePerBlock));
        }
        #endregion

        #region プライベートメンバ変数

        /// <summary>
        /// Path of the temp bitmap, set once in the constructor.
        /// </summary>
        private string _tempFileName;
        /// <summary>
        /// Holds either the write stream from OpenFileStream or the read stream behind _bmp; Close
        /// releases whichever is open.
        /// </summary>
        private FileStream _fileStream;
        private Bitmap _bmp;
        /// <summary>
        /// Set by CreateJpgFile after a successful save and cleared by Close.
        /// </summary>
        string _jpegFileName;
        #endregion
    }
}
