/*
 * Runs the Windows Forms app as a single instance: a named mutex decides whether this process
 * starts MainForm or only shows an already-running notice. It also flags installs under a
 * WindowsApps folder and reports any exception's message before exiting.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace getEvlog
{
    static class Program
    {
        /// <summary>
        /// Set by the Mutex constructor; true only when this process created the named mutex and so
        /// owns it.
        /// </summary>
        static Boolean bDoubleflag;
        public static MainForm mainForm;
        public static Boolean isStoreAplFlg;


        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            isStoreAplFlg = false;
            // Set before MainForm is constructed, so the flag is already final when the form
            // starts.
            if(Application.ExecutablePath.Contains(@"\WindowsApps\"))
            {
                isStoreAplFlg = true;
            }

            try
            {
                System.Threading.Mutex cMutex = new System.Threading.Mutex(true, Application.ProductName, out bDoubleflag);
                if (bDoubleflag)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new MainForm());
                    // Runs only after the message loop ends, so any later launch is refused for
                    // the whole session.
                    cMutex.ReleaseMutex();
                }
                else
                {
                    MessageBox.Show("既に起動されています。", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("アプリケーション内の処理でエラーが発生しました。\n" +
                    "アプリケーションを終了します。\n\n" +
                    e.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                Application.Exit();
            }
        }
    }

}
