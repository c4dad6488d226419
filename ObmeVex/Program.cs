/*
 * Starts the tray form as a single instance. It exits early when an autorun argument arrives while
 * tray autorun is off, or when the named mutex is owned elsewhere. On any exit from the message
 * loop it clears the tray icon and closes the mutex.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using UShared.Runtime;

namespace ObmeVex
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // The default argument contains no TRUE, so a start without arguments always passes
            // the autorun check.
            if (args == null || args.Length == 0)
            {
                args = new string[] {"s/:false"};
            }

            // Tray autorun prevention.
            if (args.Length != 0 && args[0].ToUpper().Contains("TRUE") && !UserSettings.TrayAutorun)
            {
                return;
            }

            // Check whether we own the global mutex.
            var mutexOwner = new Mutex(false, "OBMEVEX");
            if (!mutexOwner.WaitOne(0, false))
            {
                return;
            }
#pragma warning disable CA1416
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
#pragma warning restore CA1416

            var visualForm = new FormSystray();
            try
            {
                if (!mutexOwner.WaitOne(0, false))
                {
                    return;
                }
#pragma warning disable CA1416
                Application.Run(visualForm);
#pragma warning restore CA1416
            }
            catch
            {
                // Exceptions from the message loop are swallowed after the icon is cleared.
                visualForm.notifyIcon1.Icon = null;
            }
            finally
            {
                visualForm.notifyIcon1.Icon = null;
                mutexOwner.Close();
            }
        }
    }
}
