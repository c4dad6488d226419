/*
 * Entry point that allows one running copy. A named mutex blocks a second start, and so does any
 * running process named ObmeVex. In both cases a Dutch notice is shown and Main returns. Otherwise
 * it runs the hidden FormDummy as the main form and closes the mutex when the loop ends.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TeldaVel
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // The mutex is not owned at creation. Ownership is taken by the zero-timeout WaitOne,
            // which returns false at once if another process already holds the name.
            var programMutex = new Mutex(false, "TELDAVEL");
            
            if (!programMutex.WaitOne(0, false))
            {
                ShowMessage(1);
                return;
            }

            if (Process.GetProcessesByName("ObmeVex").FirstOrDefault() != null)
            {
                ShowMessage(2);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var f = new FormDummy();
            try
            {
                // Run returns when FormDummy closes. The finally closes the mutex handle even if
                // Run throws.
                Application.Run(f);
            }
            finally
            {
                programMutex.Close();
            }
        }

        /// <summary>
        /// An id other than 1 or 2 leaves the builder empty, so the box shows only its caption.
        /// </summary>
        private static void ShowMessage(int id)
        {
            var sb = new StringBuilder();
            switch (id)
            {
                case 1:
                    sb.AppendLine("Het 'SYRETIA Control Center' is reeds gestart!");
                    sb.AppendLine("Controleer uw taakbalk ...");
                    break;
                case 2:
                    sb.AppendLine("Het 'SYRETIA Control Center' is reeds geladen!");
                    sb.AppendLine("Controleer uw taakbalk of gebruik het menu in het Systeemvak ...");
                    break;
            }
            MessageBox.Show(sb.ToString(), "SYRETIA Control Center", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
