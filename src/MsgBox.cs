/*
 * Wraps MessageBox.Show so every dialog carries the application title from resources. Each helper
 * fixes the buttons and icon for one kind of message and returns the button the user pressed.
 */
using System.Windows.Forms;

namespace BizCardSecretary
{
    /// <summary>
    /// アプリケーション名を表題にしたメッセージボックス
    /// </summary>
    public class MsgBox
    {
        /// <summary>
        /// Program.OpenData passes a null owner here, since no form exists yet at startup.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, Properties.Resources.APP_TITLE, buttons, icon, defaultButton);
        }

        // エラー表示
        public static DialogResult ShowError(IWin32Window owner, string text)
        {
            return Show(owner, text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        // 情報表示
        public static DialogResult ShowInfo(IWin32Window owner, string text)
        {
            return Show(owner, text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        // 警告表示（OK/キャンセル）
        public static DialogResult ShowWarning(IWin32Window owner, string text)
        {
            // Cancel is the default button, so pressing Enter does not confirm the warning.
            return Show(owner, text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
        }

        // 問い合わせ（はい/いいえ）
        public static DialogResult ShowYesNo(IWin32Window owner, string text, MessageBoxDefaultButton defaultButton)
        {
            // Unlike the other helpers, this one lets the caller choose the default button.
            return Show(owner, text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
        }
    }
}
