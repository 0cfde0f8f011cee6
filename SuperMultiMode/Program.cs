/*
 * Sets the UI culture from the first command-line argument, then allows only one running instance
 * through a named mutex before it shows the start form.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace SuperMultiMode
{
    //**********************************************************************/
    // 定義区

    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>

        //**********************************************************************/
        // メッソドの宣言

        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length != 0)
            { //引数があったら言語設定を変更
                // args[0] must be a culture name the runtime knows, or the CultureInfo constructor
                // throws.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(args[0], false);
            }
            else if (Thread.CurrentThread.CurrentUICulture.Name.CompareTo("ja-JP") == 0)
            {
                // A ja-JP system is switched to the neutral "ja" culture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja", false);
            }
            // 多重起動防止
            Mutex		objMutex = new Mutex(false, Application.ProductName );
            // A timeout of 0 returns at once, so a second instance gets false and shows the
            // warning instead of waiting.
            if (objMutex.WaitOne(0, false))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                SuperMultiStartForm StartForm = new SuperMultiStartForm();
                // The form can already be disposed after its constructor runs, and Application.Run
                // is skipped in that case.
                if (!StartForm.IsDisposed)      // BLEツールが起動しない時は閉じている
                {
                    Application.Run(StartForm);
                }

                objMutex.ReleaseMutex();
            }
            else
            {
                MessageBox.Show(Properties.Resources.ids_StartError, Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
