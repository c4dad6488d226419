/*
 * Stages an update without overwriting the current files. On a thread-pool task it cleans the
 * working folder, unpacks the package, builds the file list from the manifest and writes the .upd
 * file. It then moves each extracted file beside its destination with .new appended. The working
 * folder is cleaned again only when every move succeeds. Exceptions from reading the manifest
 * escape the task and surface when StartUpdateAsync is awaited.
 */
#region

using System;
using System.IO;
using System.Threading.Tasks;
using UShared.Objects;

#endregion

// ReSharper disable LocalizableElement

namespace UShared.Update
{
    /// <summary>
    /// Unpacks an update package and puts each of its files beside the file it replaces, as .new.
    /// </summary>
    internal class StagingAppUpdater : AppUpdaterBase
    {
        private readonly AppInfo _appInfo;
        private readonly FileInfo _newestPackage;
        private readonly DirectoryInfo _updWorkingFolder;

        internal StagingAppUpdater(AppInfo appInfo, DirectoryInfo updWorkingFolder, FileInfo newestPackage)
        {
            _appInfo = appInfo;
            _updWorkingFolder = updWorkingFolder;
            _newestPackage = newestPackage;
        }

        internal async Task StartUpdateAsync()
        {
            string targetFile = null;

            await Task.Run(() =>
            {
                CleanupWorkingFolder(_updWorkingFolder);

                var extractPath = UnzipNewestDownload(_updWorkingFolder, _newestPackage);
                if (string.IsNullOrEmpty(extractPath))
                    return;

                var mXml = new ManifestXMLHandler(_appInfo, extractPath, _newestPackage.Name);
                var uFiles = mXml.CreateTargetListFromXMLManifest();
                targetFile = File_Create_UPD_SerializedFile(_updWorkingFolder, _newestPackage.Name, uFiles);

                foreach (var uFile in uFiles)
                {
                    try
                    {
                        const string ext = @".new";
                        // File.Move throws if the target exists, so an older .new file is removed
                        // first. It also throws when the destination folder is missing, which ends
                        // the loop. Example: C:\App\tool.dll is staged as C:\App\tool.dll.new.
                        if (File.Exists(uFile.Destination.FullName + ext))
                            File.Delete(uFile.Destination.FullName + ext);
                        File.Move(uFile.Source.FullName, uFile.Destination.FullName + ext);

                        if (File.Exists(uFile.Source.FullName))
                            File.Delete(uFile.Source.FullName); // cleanup temp location
                    }
                    catch (Exception)
                    {
                        return; // the working folder keeps what is not yet in place
                    }
                }

                CleanupWorkingFolder(_updWorkingFolder);
            });
        }
    }
}
