/*
 * Scans an activation card on a WorkerForm's background worker and reads a code from its QR code.
 * DoWork waits for paper, reports progress, scans with the saved scan settings, decodes, and
 * throws on any failure. The caller reads TicketCode after the form finishes; it stays empty
 * unless decoding returned text.
 */
using System;
using System.ComponentModel;

using BizCardSecretary.Properties;

namespace BizCardSecretary
{
    /// <summary>
    /// アクティベーションカードをスキャンしてQRコードからテキスト化権登録コードを読み取る
    /// </summary>
    public class QRCodeScanningForm : WorkerForm
    {
        private String _ticketCode;
        public String TicketCode
        {
            get { return _ticketCode; }
        }

        public QRCodeScanningForm()
        {
            _ticketCode = "";
            Text = "QRコードの読み取り";
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            // When WaitForPaper returns false, DoWork returns without scanning and TicketCode
            // stays empty.
            if (!WaitForPaper(e, Resource.MSG_INSERT_ACTIVATIONCARD))
            {
                return;
            }
            backgroundWorker.ReportProgress(STEP_MESSAGE, Resource.MSG_SCANNINGQRCODE);
            // Cancel is turned off before scanning, so the scan and decode run until they succeed
            // or throw.
            backgroundWorker.ReportProgress(STEP_ENABLE_CANCEL, false);

            BcsImage bcsImage = new BcsImage();
            // Scan takes the resolution, then the crop edges, then the tone values, in this order;
            // false means failure, with the reason in Scanner.ErrorMessage.
            if (!Scanner.Scan(bcsImage,
                (short)Settings.Default.ScanSettingResolution,
                (short)Settings.Default.ScanSettingLeft,
                (short)Settings.Default.ScanSettingTop,
                (short)Settings.Default.ScanSettingRight,
                (short)Settings.Default.ScanSettingBottom,
                (short)Settings.Default.ScanSettingBrightness,
                (short)Settings.Default.ScanSettingContrast,
                (short)Settings.Default.ScanSettingGamma,
                (short)Settings.Default.ScanSettingHighlight,
                (short)Settings.Default.ScanSettingShadow))
            {
                throw new Exception(Scanner.ErrorMessage);
            }

            backgroundWorker.ReportProgress(STEP_MESSAGE, Resource.MSG_DECODING_QRCODE);
            _ticketCode = bcsImage.DecodeQRCode();
            if (_ticketCode == "")
            {
                // Uses the image's own error text when it has one, otherwise the generic decode
                // error.
                throw new Exception(bcsImage.ErrorMessage != "" ? bcsImage.ErrorMessage : Resource.ERR_SCAN_DECODEQR);
            }
        }
    }
}
