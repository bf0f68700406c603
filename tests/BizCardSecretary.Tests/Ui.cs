/*
 * Runs every UI test body on one background STA thread fed by a blocking queue. A 50 ms WinForms
 * timer on that thread deals with forms that appear. A handler registered for the form's type runs
 * first; a ThreadExceptionDialog is treated as a failure; a message box has its text recorded and
 * is answered according to Affirm. Run resets the per-run state, waits for the body, and rethrows
 * the body's exception, or else a handler's.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BizCardSecretary.Tests
{
    /// <summary>
    /// 画面のテスト用: すべての画面操作を 1 本の UI スレッドで行い、出てきたメッセージボックスは
    /// 本文を記録して閉じる（Affirm が true なら はい/OK、false なら いいえ/キャンセル）
    /// </summary>
    static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        public static bool Affirm = true;
        static BlockingCollection<Action> _queue;
        static Exception _handlerError;
        static List<KeyValuePair<Type, Action<Form>>> _handlers = new List<KeyValuePair<Type, Action<Form>>>();

        /// <summary>T の画面が表示されたら一度だけ action で操作する（モーダルな画面の操作用）</summary>
        public static void OnDialog<T>(Action<T> action) where T : Form
        {
            _handlers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), form => action((T)form)));
        }

        public static void Run(Action action)
        {
            // The thread is created on the first Run only; later calls queue work to the same
            // thread.
            if (_queue == null)
            {
                _queue = new BlockingCollection<Action>();
                Thread thread = new Thread(Loop);
                thread.IsBackground = true;
                // STA apartment state is required for WinForms forms and dialogs.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            _queue.Add(() =>
            {
                // The reset runs on the UI thread before the body, so a test sets Affirm and
                // registers handlers inside its action, and nothing carries over from an earlier
                // run.
                Messages.Clear();
                Affirm = true;
                _handlers.Clear();
                _handlerError = null;
                try { action(); } catch (Exception e) { error = e; }
                // An exception from the body takes precedence over one recorded by a dialog
                // handler or the timer.
                error = error ?? _handlerError;
                done.Set();
            });
            done.WaitOne();
            if (error != null)
            {
                throw new Exception("UI: " + error.Message, error);
            }
        }

        static void Loop()
        {
            // The timer ticks only while that thread pumps messages, for example inside a modal
            // dialog, PumpUntil or DoEvents, which is when dialogs need closing.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
            closer.Interval = 50;
            closer.Tick += (s, e) => CloseMessageBoxes();
            closer.Start();
            foreach (Action action in _queue.GetConsumingEnumerable())
            {
                action();
            }
        }

        static void CloseMessageBoxes()
        {
            // Closing forms can change OpenForms, so the loop works on a copy of the collection.
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                // Only an exact type match counts, and the handler is removed before it runs, so
                // it fires once.
                int handler = _handlers.FindIndex(pair => pair.Key == form.GetType());
                if (handler >= 0 && form.Visible)
                {
                    Action<Form> action = _handlers[handler].Value;
                    _handlers.RemoveAt(handler);
                    try
                    {
                        action(form);
                    }
                    catch (Exception e)
                    {
                        // 失敗してもテストが止まらないように閉じ、Run の最後に知らせる
                        _handlerError = e;
                        // Setting DialogResult closes the modal form so the body can continue.
                        form.DialogResult = DialogResult.Cancel;
                    }
                    continue;
                }
                if (form is ThreadExceptionDialog)
                {
                    // 処理されなかった例外はテストの失敗にする
                    _handlerError = new Exception("ThreadExceptionDialog: " + form.Text);
                    form.DialogResult = DialogResult.Abort;
                    continue;
                }
                // Any other visible form whose type name is MessageBoxForm has its text and
                // buttons read from private fields by reflection.
                if (form.GetType().Name != "MessageBoxForm" || !form.Visible)
                {
                    continue;
                }
                Type type = form.GetType();
                Messages.Add((string)type.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                MessageBoxButtons buttons = (MessageBoxButtons)type.GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // YesNo becomes Yes or No and OKCancel becomes OK or Cancel according to Affirm;
                // any other button set is answered with OK.
                form.DialogResult = buttons == MessageBoxButtons.YesNo ? (Affirm ? DialogResult.Yes : DialogResult.No)
                                  : buttons == MessageBoxButtons.OKCancel ? (Affirm ? DialogResult.OK : DialogResult.Cancel)
                                  : DialogResult.OK;
            }
        }

        /// <summary>
        /// Turns the non-generic FormCollection into IEnumerable&lt;Form&gt; so a List&lt;Form&gt;
        /// can be built from it.
        /// </summary>
        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
            {
                yield return form;
            }
        }

        /// <summary>条件が満たされるまでメッセージを処理する</summary>
        public static void PumpUntil(Func<bool> condition, int seconds = 20)
        {
            // By default it waits 20 seconds, checking the condition before each wait, and throws
            // TimeoutException when the time runs out.
            DateTime limit = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > limit)
                {
                    throw new TimeoutException("画面が期待の状態になりませんでした");
                }
                // DoEvents lets the closer timer and the forms handle messages while waiting.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants; if no control has the name, indexing [0] throws, and a
            // control of another type fails the cast.
            return (T)root.Controls.Find(name, true)[0];
        }

        public static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
            // DoEvents handles the messages raised by the click before the test checks the result.
            Application.DoEvents();
        }
    }
}
