/*
 * Builds the .upd file synchronously on the calling thread: it cleans the working folder, unpacks
 * the package, reads the manifest into UpdateFile entries, serializes them and hands back the
 * resulting file.
 */
#region

using System.IO;
using UShared.Objects;

#endregion

// ReSharper disable LocalizableElement

namespace UShared.Update
{
    /// <summary>
    /// Unpacks an update package into the .upd file that the file replacer (su32.exe) puts in place.
    /// </summary>
    internal class TargetFileAppUpdater : AppUpdaterBase
    {
        private readonly AppInfo _appInfo;
        private readonly FileInfo _newestPackage;
        private readonly DirectoryInfo _updWorkingFolder;

        internal TargetFileAppUpdater(AppInfo appInfo, DirectoryInfo updWorkingFolder, FileInfo newestPackage)
        {
            _appInfo = appInfo;
            _updWorkingFolder = updWorkingFolder;
            _newestPackage = newestPackage;
        }

        internal FileInfo CreateTargetFile()
        {
            CleanupWorkingFolder(_updWorkingFolder);

            var extractPath = UnzipNewestDownload(_updWorkingFolder, _newestPackage);
            // Null when the package file is missing or extraction failed.
            if (string.IsNullOrEmpty(extractPath))
                return null;

            var mXml = new ManifestXMLHandler(_appInfo, extractPath, _newestPackage.Name);
            var uFiles = mXml.CreateTargetListFromXMLManifest();
            var targetFile = File_Create_UPD_SerializedFile(_updWorkingFolder, _newestPackage.Name, uFiles);
            // Null when serialization failed; an empty manifest list still produces a file.
            return targetFile == null ? null : new FileInfo(targetFile);
        }
    }
}
