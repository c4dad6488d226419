/*
 * Shows a popup at most once per day when any downloaded SYRETIA info file announces a newer
 * version than the newest local .upd file of the matching inspector application.
 * ShowPopupNewUpdateAvailable first asks DetermineNewUpdatesAvailable for the titles of newer
 * updates. It then uses a dated .tmr flag file in the daily folder to decide whether today's popup
 * was already shown. Every step is appended to Popchecker.log through SaveActionToDayFile.
 * Clicking the popup opens the Updates page of the control center.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using UAdvertiser;

using UCtrlCenter.SubForms;

using UShared;
using UShared.Runtime;

namespace UpdateReflector.Commands
{
   internal class CmdPopupMessenger
   {
      internal void ShowPopupNewUpdateAvailable()
      {
         var availableUpdates = DetermineNewUpdatesAvailable();

         // Returning here happens before the try, so no day file is touched and no log separator
         // is written.
         if ((availableUpdates == null) || (availableUpdates.Count <= 0)) return;

         try
         {
            // ----------------------------------------
            //Create unique filename
            // ----------------------------------------
            string fileName;
            {
               // A six-digit year-month-day stamp, so the name changes once per day; the fixed
               // culture keeps the format independent of the machine's settings.
               fileName = DateTime.Now.Date.ToString("yyMMdd", new CultureInfo("nl-NL"));
            }

            // ----------------------------------------
            //Delete all other earlier dayfiles
            // ----------------------------------------
            var dayFilePath = string.Empty;
            {
               dayFilePath = Path.Combine(UPathInfo.DailyPath.FullName, fileName + "_Popchecker.tmr");
               // Today's flag already exists, so the popup was shown earlier today; the return
               // still runs the finally block and writes the separator.
               if (File.Exists(dayFilePath))
               {
                  SaveActionToDayFile("Dayfile is match > exit cyclus");
                  return;
               }

               // Today's flag was just found missing, so removing every .tmr file clears only
               // earlier flags, and one flag remains once today's is written.
               var files = Directory.GetFiles(UPathInfo.DailyPath.FullName, "*.tmr");
               foreach (var file in files) File.Delete(file);

               SaveActionToDayFile("Previous Dayfiles deleted");
            }

            // ----------------------------------------
            //Check if any updates from today are available
            // ----------------------------------------
            {
               if (availableUpdates.Count <= 0) return;

               // Two or more updates give a count message, for example "Er zijn 3 ..."; a single
               // update names its MAINTITLE instead.
               var msg = availableUpdates.Count >= 2
                  ? string.Format("Er zijn {0} SYRETIA-updates beschikbaar voor uw systeem!", availableUpdates.Count)
                  : string.Format("Er is een '{0}' -update beschikbaar voor uw systeem!", availableUpdates[0]);
               // -------------------------------------------------
               // Show popup to inform user about the new updates
               // -------------------------------------------------
               {
                  SaveActionToDayFile("Popup the Message");
                  var popupForm = new FormPopupMsg(msg);
                  popupForm.PopupClicked += Popup_MouseClicked;
                  // Show is non-modal, so the flag below is written at once without waiting for
                  // the user; if writing it fails, the catch logs the error and the popup can
                  // appear again on a later run today.
                  popupForm.Show();

                  // -------------------------------------------------
                  // Create dayfile-flag
                  // -------------------------------------------------
                  File.Create(dayFilePath).Close();

                  SaveActionToDayFile("New dayfile created");
               }
            }
         }
         catch (Exception ex)
         {
            // Any failure is only logged, never rethrown, so the caller carries on.
            SaveActionToDayFile(string.Format("Error: {0}", ex.Message));
         }
         finally
         {
            // SaveActionToDayFile writes this line without a timestamp because it contains
            // "*****".
            SaveActionToDayFile("*****************************************************");
         }
      }


      /// <summary>
      /// Returns the MAINTITLE of each local app whose downloaded VERSION is greater than its
      /// newest local .upd version; the list is never null and may be empty.
      /// </summary>
      private System.Collections.Generic.List<string> DetermineNewUpdatesAvailable()
      {
         // --------------------------------------------------------
         // Retrieve all names from all files avaiable in downloaded SYRETIA.???.txt 
         // --------------------------------------------------------
         var infoFiles = Directory.GetFiles(UPathInfo.DownloadPath.FullName, "SYRETIA.*.txt",
            SearchOption.TopDirectoryOnly).Where(x => !x.Contains("SYRETIA.UPDATER.APP")).ToList();

         // --------------------------------------------------------
         // Retrieve all localApps avaiable in ICNt\Application\inspector 
         // --------------------------------------------------------
         var localApps = new GeneralCommands().ReadInspectorApplicationList();

         // --------------------------------------------------------
         // Compare name | version
         // --------------------------------------------------------
         var result = new System.Collections.Generic.List<string>();
         // Each app has its own try, so an unreadable file or folder only skips that app.
         foreach (var localAppInfo in localApps)
         {
            try
            {
               FileInfo latestLocalVersion = null;
               {
                  // The app's folder under the inspector path is named by its SoftwareID; a
                  // missing folder leaves latestLocalVersion null.
                  var currentVersionFile = new DirectoryInfo(Path.Combine(UPathInfo.InspectorPath.FullName, localAppInfo.SoftwareID));
                  // Ordered by the version in the name, so v1.10 comes before v1.9.
                  if (currentVersionFile.Exists) latestLocalVersion = currentVersionFile.GetFiles("*.upd", SearchOption.TopDirectoryOnly).OrderByDescending(x => GeneralCommands.UpdateFileVersion(x.Name)).FirstOrDefault();
               }

               var cLocalVersion = new Version();
               // The version in the name, e.g. CONTENT_AUTO_v1.0.2.upd gives 1.0.2. When there is
               // no file or the name holds no version, the value stays 0.0.
               if (latestLocalVersion != null) cLocalVersion = GeneralCommands.UpdateFileVersion(latestLocalVersion.Name);

               // ------------------
               // Get InfoFile contents
               // ------------------
               var infoFileContents = string.Empty;
               // The first info file whose name ends with the SoftwareID plus ".txt", case
               // ignored; with no match the app adds nothing.
               var downloadedInfoFile = infoFiles.FirstOrDefault(x => x.EndsWith(localAppInfo.SoftwareID + ".txt", StringComparison.CurrentCultureIgnoreCase));
               if (!string.IsNullOrEmpty(downloadedInfoFile))
               {
                  infoFileContents = File.ReadAllText(downloadedInfoFile);
                  // The remote version, e.g. 1.0.3, compared part by part. A version that does not
                  // parse never counts as newer.
                  if (!Version.TryParse(ReadSectionFromInfoFile(infoFileContents, "VERSION"), out var cRemoteVersion)) continue;

                  // **********************
                  // Compare both files content
                  // **********************
                  if (cRemoteVersion <= cLocalVersion) continue;

                  // A missing MAINTITLE section reads as an empty string, which is still added.
                  var updateTitle = ReadSectionFromInfoFile(infoFileContents, "MAINTITLE");

                  result.Add(updateTitle);
               }
            }
            catch
            {
               // ignore
            }
         }

         return result;
      }

      /// <summary>
      /// Opens the control center on the Updates page, passing the enum value as an int.
      /// </summary>
      private void Popup_MouseClicked(object sender, EventArgs e)
      {
         var commands = new Director();
         commands.ControlCenter_OpenForm((int)ContentForm.Updates);
      }

      /// <summary>
      /// Finds "[SECTION]" without regard to case and returns the trimmed text up to the next "["
      /// or the end. For example, "[VERSION] 1.0.3 [MAINTITLE]Tool" with VERSION gives "1.0.3".
      /// </summary>
      private string ReadSectionFromInfoFile(string stringInfofileContent, string section)
      {
         var searchFor = string.Format("[{0}]", section.Trim().ToUpper());

         // A missing section reads as empty.
         var cursorBegin = stringInfofileContent.IndexOf(searchFor, StringComparison.CurrentCultureIgnoreCase);
         if (cursorBegin < 0) return string.Empty;
         cursorBegin += searchFor.Length;
         var cursorEnd = -1;
         // READMORE reads to the end of the text, so its contents may hold brackets; searchFor is
         // already upper case, so this exact comparison matches any casing of the name.
         if (!searchFor.Equals("[READMORE]"))
         {
            cursorEnd = stringInfofileContent.IndexOf("[", cursorBegin, StringComparison.CurrentCultureIgnoreCase);
         }

         var result = (cursorEnd > -1
            ? stringInfofileContent.Substring(cursorBegin, cursorEnd - cursorBegin)
            : stringInfofileContent.Substring(cursorBegin)).Trim();

         return result;
      }

      /// <summary>
      /// Appends one line to Popchecker.log in the daily folder, prefixed with the current time
      /// unless it is a separator.
      /// </summary>
      private void SaveActionToDayFile(string data)
      {
         try
         {
            var logFileName = Path.Combine(UPathInfo.DailyPath.FullName, "Popchecker.log");

            if (!File.Exists(logFileName)) File.Create(Path.Combine(UPathInfo.DailyPath.FullName, "Popchecker.log")).Close();

            using (var w = File.AppendText(logFileName))
            {
               if (data.Contains("*****")) w.WriteLine(data);
               else w.WriteLine("{0} - {1}", DateTime.Now, data);
            }
         }
         catch
         {
            // ignore ... we don't want to exit this program due to a logging error
         }
      }
   }
}
