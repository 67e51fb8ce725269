/*
 * Entry point that runs FormMain on an STA thread and can relaunch the program. RestartApplication
 * sets a flag and ends the message loop; once Application.Run returns, Main starts a new process
 * of the same executable.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace SA2633
{
    static class Program
    {
        /// <summary>
        /// Read once, after Application.Run returns.
        /// </summary>
        private static bool restarting = false;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
            if (restarting)
            {
                Process.Start(Application.ExecutablePath);
            }
        }
        /// <summary>
        /// アプリの再起動
        /// </summary>
        public static void RestartApplication()
        {
            restarting = true;
            // Application.Exit closes the open forms and makes Application.Run in Main return,
            // which is where the restarting flag is checked.
            Application.Exit();
        }

        /// <summary>
        /// アプリの終了
        /// </summary>
        /// <param name="form"></param>
        public static void CloseForm(FormMain form)
        {
            // Closing the form passed to Application.Run ends the message loop, so the program
            // exits without restarting unless RestartApplication set the flag.
            form.Close();
        }
    }
}
