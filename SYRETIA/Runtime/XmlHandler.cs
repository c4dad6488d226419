using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SYRETIA.Objects;

namespace SYRETIA.Runtime
{
    /// <summary>
    /// Maintains the registered-apps manifest in the inspector folder and deletes subfolders of
    /// that folder that no entry claims.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class XmlHandler
    {
        private readonly string _applicationManifestFile;
        private readonly DirectoryInfo _inspectorPath;

        public XmlHandler(string inspectorPath)
        {
            _inspectorPath = new DirectoryInfo(inspectorPath);
            _applicationManifestFile = Path.Combine(_inspectorPath.FullName, "SYRETIARegisteredApps.xml");
        }

        /// <summary>
        /// Update the XML configuration file with new possible entries
        /// </summary>
        internal void UpdateXML(string softwareId, string applicationPath, string executable)
        {
            // Null means the manifest could not be read. Returning here leaves both the file and
            // the folders untouched.
            var appsList = ReadApplicationList();
            if (appsList == null)
                return;

            //Prevent doubles
            var resultList = CleanupApplicationList(appsList);
            // Stale entries are dropped before this duplicate check. The match trims and ignores
            // case on all three fields, so every argument must be non-null.
            if (!resultList.Any(x => x.SoftwareID.Trim().ToLower().Equals(softwareId.Trim().ToLower())
                                     && x.ApplicationRootPath.Trim().ToLower().Equals(applicationPath.Trim().ToLower())
                                     && x.Executable.Trim().ToLower().Equals(executable.Trim().ToLower())))
            {
                var update = new AppInfo();

                update.SoftwareID = softwareId;
                update.ApplicationRootPath = applicationPath;
                update.Executable = executable;

                resultList.Add(update);
            }

            resultList = resultList.OrderBy(x => x.SoftwareID).ToList();

            // Folders are pruned only after a successful write, so deletion always follows the
            // saved list.
            if (WriteApplicationList(resultList))
                Cleanup_UpdateDirs_NotInUse(_inspectorPath, resultList);
        }

        /// <summary>
        /// Delete the folder structure that is not used within the manifest
        /// </summary>
        /// <param name="inspectorPath"></param>
        /// <param name="resultList"></param>
        private void Cleanup_UpdateDirs_NotInUse(DirectoryInfo inspectorPath, List<AppInfo> resultList)
        {
            // Every subfolder whose name matches no SoftwareID (trimmed, case-insensitive) is
            // deleted recursively, whether or not this code created it.
            var dirs = inspectorPath.GetDirectories();

            for (var i = 0; i < dirs.Length; i++)
            {
                var directoryInfo = dirs[i];

                var application = resultList.FirstOrDefault(x => x.SoftwareID.Trim().ToUpper().Equals(directoryInfo.Name.Trim().ToUpper()));

                /*
                Delete all folders that are not registered to any appInfo entry
                */
                if (application == null)
                {
                    try
                    {
                        // A failed delete is ignored, and the folder stays until a later run.
                        directoryInfo.Delete(true);
                    }
                    catch
                    {
                        //Ignored
                    }
                }
            }
        }

        /// <summary>
        /// Cleanup known application list and delete possible missmatch or applications that are not installed anymore
        /// </summary>
        /// <param name="currentAppList">The current application list with appinfo</param>
        /// <returns>A new list of application List that is updated</returns>
        private List<AppInfo> CleanupApplicationList(List<AppInfo> currentAppList)
        {
            var resultList = new List<AppInfo>();
            foreach (var application in currentAppList)
            {
                var isValid = true;

                // An exception keeps whatever verdict was reached before it. An empty Executable
                // makes FileInfo throw, so an entry with an existing root and no compare file is
                // kept.
                try
                {
                    var rootPath = new DirectoryInfo(application.ApplicationRootPath);
                    if (!rootPath.Exists)
                    {
                        isValid = false;
                    }

                    //Check if Expected file exists
                    var executableToFind = new FileInfo(application.Executable);
                    if (!executableToFind.Exists)
                    {
                        isValid = false;
                    }

                    //Check nevertheless if the executable matches the software id - This should happen if the executable is replaced with another release artifact
                    if (executableToFind.Exists &&
                        !string.Equals(FileVersionInfo.GetVersionInfo(executableToFind.FullName).ProductName?.Trim().ToUpper(),
                            application.SoftwareID.Trim().ToUpper()))
                    {
                        // The executable exists, but its ProductName no longer equals the
                        // SoftwareID.
                        isValid = false;
                    }
                }
                catch
                {
                    // Intentionally ignore this error
                }


                if (isValid)
                    resultList.Add(application);
            }

            // Sorted by id, then root path, so the written manifest has a stable order.
            return resultList.OrderBy(o => o.SoftwareID).ThenBy(p => p.ApplicationRootPath).ToList();
        }

        private List<AppInfo> ReadApplicationList()
        {
            try
            {
                // The root element name must equal the one used in WriteApplicationList, or a
                // saved file will not read back.
                var root = new XmlRootAttribute();
                root.ElementName = "SYRETIARegisteredApps";
                var appsList = new List<AppInfo>();

                // A missing manifest gives an empty list, so the first registration still creates
                // the file.
                if (File.Exists(_applicationManifestFile) == false)
                    return appsList;

                var serializer = new XmlSerializer(typeof(List<AppInfo>), root);

                using (Stream read = File.OpenRead(_applicationManifestFile))
                {
                    appsList = (List<AppInfo>) serializer.Deserialize(read);
                }

                foreach (var item in appsList)
                {
                    // Null fields become empty so the Trim and case calls in cleanup and matching
                    // cannot throw on them.
                    if (item.Executable == null)
                        item.Executable = "";
                    if (item.ApplicationRootPath == null)
                        item.ApplicationRootPath = "";
                    if (item.SoftwareID == null)
                        item.SoftwareID = "";
                }

                return appsList;
            }
            catch
            {
                // Unreadable: null leaves the manifest and the folders of the applications in it as they are
                return null;
            }
        }

        private bool WriteApplicationList(List<AppInfo> applicationList)
        {
            // Replaces every ".xml" in the full path, not only the extension.
            var backupFilePath = _applicationManifestFile.Replace(".xml", ".bak");

            // Remove the backup file if exists so we can save this file as backup again
            if (File.Exists(backupFilePath))
                File.Delete(backupFilePath);

            // Order: the current manifest is moved to the backup, the new one is written, then the
            // backup is deleted. On failure, the partial file is removed and the backup moved
            // back. False makes UpdateXML skip folder cleanup.
            try
            {
                // Save the current version as backup
                if (File.Exists(_applicationManifestFile))
                    File.Move(_applicationManifestFile, backupFilePath);

                var root = new XmlRootAttribute();
                root.ElementName = "SYRETIARegisteredApps";

                var serializer = new XmlSerializer(typeof(List<AppInfo>), root);

                using (Stream write = File.Open(_applicationManifestFile, FileMode.Create, FileAccess.Write))
                {
                    serializer.Serialize(write, applicationList);
                }

                // All done, we can remove the backup
                File.Delete(backupFilePath);
                return true;
            }
            catch
            {
                if (File.Exists(_applicationManifestFile))
                    File.Delete(_applicationManifestFile);

                // Try to restore the backup
                if (File.Exists(backupFilePath))
                    File.Move(backupFilePath, _applicationManifestFile);
                return false;
            }
        }
    }
}
