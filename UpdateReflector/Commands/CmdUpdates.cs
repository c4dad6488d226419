/*
 * Installs updates for inspector applications. The app list is the set of inspector folders
 * holding a Content_*.upd file. For each app that also has a subfolder matching [*], the .upd file
 * with the highest version in its name is handed to UInstaller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using UShared.Runtime;

namespace UpdateReflector.Commands
{
   internal class CmdUpdates
   {
      internal void StartInstallation()
      {
         // ----------------------
         // Exit if no inspector-mapp exists
         // ----------------------
         if (!UPathInfo.InspectorPath.Exists) return;

         var apps = this.CreateApplicationList();

         // The catch sits outside the loop, so an exception in one app stops the remaining apps.
         try
         {
            foreach (var app in apps)
            {
               // - Is there a unpacked update available AND newer update?
               if (app.GetDirectories("[*]", SearchOption.TopDirectoryOnly).ToList().Count <= 0) continue;

               var updateFiles = app.GetFiles("*.upd", SearchOption.TopDirectoryOnly).ToList();
               // The sort uses the parsed version, not the text, so v1.10 ranks above v1.9 and
               // index 0 is the newest.
               updateFiles =
                  new List<FileInfo>(updateFiles.OrderByDescending(a => GeneralCommands.UpdateFileVersion(a.Name))); //e.g. CONTENT_AUTO_v1.0.2.upd
               if (updateFiles.Count <= 0) continue;

               // - Perform update-Routine
               new UInstaller().ProcessApplicationFiles(updateFiles[0]);
            }
         }
         catch
         {
            //ignore
         }
      }


      /// <summary>
      /// Top-level folders of the inspector path that hold at least one Content_*.upd file.
      /// </summary>
      private List<DirectoryInfo> CreateApplicationList()
      {
         var listOfLocalApps = UPathInfo.InspectorPath.GetDirectories("*.*", SearchOption.TopDirectoryOnly)
            .Where(di => di.GetFiles("Content_*.upd").Length > 0).ToList();


         return listOfLocalApps;
      }
   }
}
