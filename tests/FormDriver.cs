/*
 * Lets tests drive the forms under test while they run. A 100 ms timer finds the innermost open
 * MessageBoxForm, records its text from a private field and closes it with m_Answer. OnShown and
 * OnFileDialog arm one-shot timers that act once a given window shows. Windows Forms timers tick
 * only while messages are pumped, so a test must wait in WaitFor or inside a modal dialog's loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SuperMultiMode.Tests
{
    // テスト用: フォームのコントロールを名前で取り出し、開いたメッセージボックスを閉じて文言を記録する
    public class FormDriver : IDisposable
    {
        public List<string> m_Messages = new List<string>();
        public DialogResult m_Answer = DialogResult.OK;
        private Timer m_Timer = new Timer { Interval = 100 };

        public FormDriver()
        {
            m_Timer.Tick += (s, e) =>
            {
                Form Frm = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm");    // 入れ子なら内側から
                if (Frm != null)
                {
                    m_Messages.Add((string)Frm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Frm));
                    // Setting DialogResult ends the modal box. The timer keeps running, so every
                    // later box gets the same answer.
                    Frm.DialogResult = m_Answer;
                }
            };
            m_Timer.Start();
        }

        // 種類Tの画面（モーダル）が開いて（Readyが成り立って）いたらStepsを実行する（MonoのTimerは入れ子で発火しないので画面毎に1つ）
        public void OnShown<T>(Action<T> Steps, Func<T, bool> Ready = null) where T : Form
        {
            Timer StepTimer = new Timer { Interval = 100 };
            StepTimer.Tick += (s, e) =>
            {
                foreach (Form Frm in Application.OpenForms)
                {
                    if (Frm is T && Frm.Visible && (Ready == null || Ready((T)Frm)))
                    {
                        // Disposed before Steps so it acts only once, even if Steps pumps messages
                        // or opens another window. If no matching form ever shows, it keeps
                        // ticking.
                        StepTimer.Dispose();
                        Steps((T)Frm);
                        break;
                    }
                }
            };
            StepTimer.Start();
        }

        // ファイルダイアログ（MonoではCommonDialogのDialogForm）が開いたらファイル名を入れて開く/保存を押す
        public Timer OnFileDialog(string strFileName)
        {
            // Returned so a test can dispose it when no dialog appears.
            Timer StepTimer = new Timer { Interval = 100 };
            StepTimer.Tick += (s, e) =>
            {
                foreach (Form Frm in Application.OpenForms)
                {
                    if (Frm.GetType().Name == "DialogForm" && Frm.Visible)
                    {
                        StepTimer.Dispose();
                        FileDialog Dlg = Get<FileDialog>(Frm, "owner");
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Dlg)).Text = strFileName;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Dlg)).PerformClick();
                        break;
                    }
                }
            };
            StepTimer.Start();
            return StepTimer;
        }

        public static void Click(Form Frm, string strButton)
        {
            Get<Button>(Frm, strButton).PerformClick();
        }

        public static T Get<T>(object Obj, string strName)
        {
            // GetField on the runtime type does not find private fields declared in a base class.
            // An unknown name makes GetField return null, and the GetValue call then throws
            // NullReferenceException.
            return (T)Obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Obj);
        }

        // 条件が成り立つまでメッセージを処理する
        public static bool WaitFor(Func<bool> Condition, int nTimeout = 20000)
        {
            int nStart = Environment.TickCount;
            while (!Condition())
            {
                // The int subtraction stays correct across a TickCount wrap. Returns false after
                // nTimeout ms, 20 s by default.
                if (Environment.TickCount - nStart > nTimeout) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        public void Dispose()
        {
            // Timers made by OnShown and OnFileDialog are not disposed here.
            m_Timer.Dispose();
        }
    }
}
