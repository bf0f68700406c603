/*
 * Registers a ticket code with the service on a background worker. DoWork calls
 * Diesel.Instance.AddTicket with the stored mail address and password and throws its error message
 * on failure. On success it copies the returned counts and expiration date into settings.
 * ExpirationDate keeps the value from DateTimeUtl.CreateNullDateTime until AddTicket assigns it.
 */
using System;
using System.ComponentModel;

using BizCardSecretary.Properties;

namespace BizCardSecretary
{
    /// <summary>
    /// テキスト化権登録コードを秘書サービスに登録する
    /// </summary>
    public class TicketAddingForm : WorkerForm
    {
        private String _ticketCode;
        private DateTime _expirationDate;

        public DateTime ExpirationDate
        {
            get { return _expirationDate; }
        }

        public TicketAddingForm(String ticketCode)
        {
            _ticketCode = ticketCode;
            _expirationDate = DateTimeUtl.CreateNullDateTime();
            Text = "テキスト化権追加";
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            backgroundWorker.ReportProgress(STEP_ENABLE_CANCEL, false);
            backgroundWorker.ReportProgress(STEP_MESSAGE, "テキスト化権を登録しています…");

            int payed, uploaded;
            // The out argument writes _expirationDate directly, so ExpirationDate holds whatever
            // AddTicket assigned even when it returns false.
            if (!Diesel.Instance.AddTicket(Settings.Default.MailAddress, Settings.Default.Password, _ticketCode, out payed, out uploaded, out _expirationDate))
            {
                throw new Exception(Diesel.Instance.ErrorMessage);
            }
            // Settings change only after a successful call; nothing here saves them.
            Settings.Default.DieselPayed = payed;
            Settings.Default.DieselUploaded = uploaded;
            Settings.Default.DieselExpirationDate = _expirationDate;
        }
    }
}
