/*
 * Decides whether an update must be installed by comparing the newest installed .upd file in an
 * application's working folder with the offered version, and makes sure that folder and its
 * Rollback subfolder exist.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using UShared.Objects;

namespace UShared.Runtime
{
    internal class ManifestComparer
    {
        #region Check to see if update is Required

        internal bool CheckIfUpdateNecessary(string appWorkingFolder, UControls.UpdateInfoControl newestUpdateData)
        {
            if (newestUpdateData.buttonUpdate.Tag.Equals("REINSTALL"))
                return true;

            if (Directory.Exists(appWorkingFolder))
            {
                string filenameMask = $"Content_{newestUpdateData.SoftwareID}*.upd";
                List<string> installedFiles = Directory.GetFiles(appWorkingFolder, filenameMask).ToList();

                if (installedFiles.Count <= 0)
                    return true;

                installedFiles = new List<string>(installedFiles.OrderByDescending(GeneralCommands.UpdateFileVersion));
                string latestInstalledFile = new FileInfo(installedFiles[0]).Name.Replace(".upd", "").Trim().Replace($"Content_{newestUpdateData.SoftwareID}_v", "").Trim();
                if (latestInstalledFile.Equals(newestUpdateData.UpdateVersion)) return false;
            }

            return true;
        }
        #endregion

        #region
        /// <summary>
        /// Creates the application's folder under the inspector path and its Rollback subfolder
        /// when they are absent; any failure returns null, which callers must check.
        /// </summary>
        internal DirectoryInfo VerifyExistenceOfAppWorkingDir(AppInfo appInfo)
        {
            try
            {
                var appWorkingFolder = new DirectoryInfo(Path.Combine(UPathInfo.InspectorPath.FullName, appInfo.SoftwareID));
                if (!Directory.Exists(appWorkingFolder.FullName)) Directory.CreateDirectory(appWorkingFolder.FullName);

                DirectoryInfo rollBackFolder = new DirectoryInfo(Path.Combine(appWorkingFolder.FullName, @"Rollback"));
                if (!Directory.Exists(rollBackFolder.FullName)) Directory.CreateDirectory(rollBackFolder.FullName);

                return appWorkingFolder;
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
