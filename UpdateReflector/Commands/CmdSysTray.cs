using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using UpdateReflector.Runtime;

using UShared.Runtime;

namespace UpdateReflector.Commands
{
   internal class CmdSysTray
   {
      /// <summary>
      /// Refreshes the tray area so icons left behind by killed processes disappear.
      /// </summary>
      internal void CleanupSystrayIcons()
      {
         new SysTrayHandler().RefreshTrayArea();
      }

      internal void CloseTrayApplication(object formMain)
      {
         Form mainForm = formMain as Form;
         if (mainForm == null) return;

         mainForm.Close();
         mainForm.Dispose();
      }

      /// <summary>
      /// Kills every process named OBMEVEX, whatever its case. A process that ended meanwhile or
      /// refuses the kill is passed over, and the tray refresh still runs.
      /// </summary>
      internal void CloseTrayApplicationProcess()
      {
         try
         {
            // Get the active trayapp-process
            var processes =
               Process.GetProcesses().Where(x => x.ProcessName.Trim().ToUpper().Equals("OBMEVEX")).ToList();
            foreach (var proc in processes)
            {
               try { proc.Kill(); } catch { /* ended meanwhile or refused */ }
            }
         }
         catch
         {
            // ignore
         }
         finally
         {
            new SysTrayHandler().RefreshTrayArea();
         }
      }

      internal void LoadTrayApplication(bool isWindowsServiceStart)
      {
         // Any running instance is killed first, so only one tray application is left running.
         this.CloseTrayApplicationProcess();

         try
         {
            string exe = Path.Combine(UPathInfo.ApplicationPath.FullName, "ObmeVex.exe");

            // Passes the flag as "/s:True" or "/s:False".
            string trayArgs = @"/s:" + isWindowsServiceStart;

            // Starts the tray application through ProcessAsUser instead of Process.Start, so it
            // runs in the user's session.
            ProcessAsUser.Launch(string.Format("{0} {1}", exe, trayArgs).Trim());
         }
         catch
         {
            // ignore
         }
         finally
         {
            new SysTrayHandler().RefreshTrayArea();
         }
      }
   }
}
