/*
 * Runs scanner cleaning on a BackgroundWorker while a small dialog shows progress. The worker
 * first waits for the cleaning sheet, then disables Cancel and runs the cleaning. Its result
 * becomes the dialog result: Cancel if cancelled while waiting, No with ErrorMessage set on
 * failure, and OK on success.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BizCardSecretary
{
	public partial class CleaningForm : Form
	{
		private const int	STEP_INITIALIZE		= 0;
		/// <summary>
		/// ProgressPercentage carries these step codes rather than a percentage, and UserState
		/// carries the step's value.
		/// </summary>
		private const int	STEP_ENABLE_CANCEL	= 4;

		String	_errorMessage;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		//************************************************************************
		// プロパティ
		//************************************************************************

		public String ErrorMessage
		{
			get { return _errorMessage;}
		}

		//************************************************************************
		// 構築
		//************************************************************************

		public CleaningForm()
		{
			InitializeComponent();
			_errorMessage = "";
		}

		//************************************************************************
		// 関数 - イベント
		//************************************************************************

		// フォームロード
		private void CleaningForm_Load( object sender, EventArgs e )
		{
			backgroundWorker.RunWorkerAsync();
		}

		// フォーム閉じる
		private void CleaningForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			// While the worker runs, a close by the user only requests cancellation. The form then
			// closes when RunWorkerCompleted sets DialogResult.
			if ( ( e.CloseReason == CloseReason.UserClosing )
			&& ( backgroundWorker.IsBusy ) )
			{
				backgroundWorker.CancelAsync();
				e.Cancel = true;
			}
		}

		// キャンセルボタン
		private void buttonCancel_Click( object sender, EventArgs e )
		{
			// The button is the form's CancelButton with DialogResult Cancel, which would close
			// the dialog at once. Resetting it keeps the form open until the worker finishes.
			this.DialogResult = DialogResult.None;
			if ( backgroundWorker.IsBusy )
			{
				backgroundWorker.CancelAsync();
			}
			buttonCancel.Enabled = false;
		}

		// バックグラウンド処理
		private void backgroundWorker_DoWork( object sender, DoWorkEventArgs e )
		{
			bool	inserted = false;

			// CancellationPending is checked only in this loop, which polls every 100 ms, so
			// cancelling can stop the work only before cleaning starts.
			while ( !Scanner.IsPaperOn() )
			{
				if ( backgroundWorker.CancellationPending )
				{
					e.Cancel = true;    // 終了イベントのCancelledがtrueになる。
					return;
				}

				backgroundWorker.ReportProgress( STEP_INITIALIZE, Resource.MSG_INSERT_CLEANINGPAPER );
				inserted = true;
				System.Threading.Thread.Sleep( 100 );
			}
			if ( inserted )
			{
				// Gives the sheet time to settle after it has just been inserted; no wait if it
				// was already in place.
				System.Threading.Thread.Sleep( 800 );
			}

			backgroundWorker.ReportProgress( STEP_INITIALIZE, Resource.MSG_SCANNER_CLEANING );
			try
			{
				// Disables Cancel on the UI thread for the cleaning step, which can't be
				// cancelled.
				backgroundWorker.ReportProgress( STEP_ENABLE_CANCEL, false );
				if ( !Scanner.CleanScanner() )
				{
					throw new Exception( Scanner.ErrorMessage );
				}

				e.Result = null;
			}
			catch ( Exception ex )
			{
				e.Result = ex.Message;
			}
		}

		// ステップ切替
		private void backgroundWorker_ProgressChanged( object sender, ProgressChangedEventArgs e )
		{
			switch ( e.ProgressPercentage )
			{
			case STEP_INITIALIZE:
				// メッセージを表示
				labelMessage.Text = (String)e.UserState;
				break;

			case STEP_ENABLE_CANCEL:
				buttonCancel.Enabled = (bool)e.UserState;
				break;
			}
		}

		// バックグラウンド処理終了
		private void backgroundWorker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			if ( e.Cancelled )
			{
				this.DialogResult = DialogResult.Cancel;
			}
			else if ( e.Result != null )
			{
				_errorMessage = (String)e.Result;
				this.DialogResult = DialogResult.No;
			}
			else
			{
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
