/*
 * Applies a downloaded update package to an installed application and reports the outcome in an
 * UpdateInfoControl. StartUpdateFileCopy finds the application's entry by the control's SoftwareID
 * and asks ManifestComparer whether its working folder needs the update. It then has
 * TargetFileAppUpdater produce a target file from the package and passes that file to an external
 * helper program through ProcessApplicationFiles.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using UControls;
using UShared.Objects;
using UShared.Update;

namespace UShared.Runtime
{
    public class UInstaller
    {
        /// <summary>
        /// Only the second constructor sets this field. StartUpdateFileCopy needs it, so an
        /// instance built without it can only use ProcessApplicationFiles.
        /// </summary>
        readonly UpdateInfoControl _updateInfoControl;

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public UInstaller()
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UInstaller(UpdateInfoControl updateInfoControl)
        {
            _updateInfoControl = updateInfoControl;
        }

        /// <summary>
        /// Runs the helper from the application's base folder, hidden, with the target file's path
        /// quoted as its single argument. It waits for the helper to exit and succeeds only on exit
        /// code 0.
        /// </summary>
        public bool ProcessApplicationFiles(FileInfo targetFile)
        {
            var applicationPath = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);

            // Update the application files using new process
            using var process = new Process();

            try
            {
                process.StartInfo.FileName = Path.Combine(applicationPath.FullName, "su32.exe");
                process.StartInfo.Arguments = @"""" + targetFile.FullName + @"""";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.CreateNoWindow = true;

                process.Start();
                process.WaitForExit();

                return process.ExitCode == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void StartUpdateFileCopy()
        {
            Cursor.Current = Cursors.WaitCursor;

            if (string.IsNullOrEmpty(_updateInfoControl.UpdateVersion))
            {
                return;
            }

            var thisSoftwareId = _updateInfoControl.SoftwareID;

            // Find returns null when no entry has this SoftwareID, and that null is passed on to
            // VerifyExistenceOfAppWorkingDir.
            var appInfoItem = new GeneralCommands().ReadInspectorApplicationList().
                Find(c => c.SoftwareID.Equals(thisSoftwareId));

            var manifestComparer = new ManifestComparer();
            var targetDir = manifestComparer.VerifyExistenceOfAppWorkingDir(appInfoItem);

            if (targetDir == null)
            {
                return;
            }

            if (manifestComparer.CheckIfUpdateNecessary(targetDir.FullName, _updateInfoControl))
            {
                _updateInfoControl.InfoText = @"Uitpakken bestanden ...";

                var targetPath = new FileInfo(Path.Combine(UPathInfo.DownloadPath.FullName, _updateInfoControl.PackageName));
                var appUpdater = new TargetFileAppUpdater(appInfoItem, targetDir, targetPath);

                // First create decompressed file from update package
                var targetFile = appUpdater.CreateTargetFile();
                if (targetFile != null)
                {
                    _updateInfoControl.InfoText = @"Updatebestanden verwerken ...";

                    if (ProcessApplicationFiles(targetFile))
                    {
                        // Subfolders left in the working folder after processing are shown as a
                        // partial install that needs a restart.
                        _updateInfoControl.InfoText =
                            Directory.GetDirectories(targetDir.FullName).Length == 0
                                ? "\r\nAlle updatebestanden zijn succesvol verwerkt!\r\nU kunt doorgaan met uw werk ..."
                                : "\r\nDe nieuwe updatebestanden zijn gedeeltelijk verwerkt ...\r\nStart uw computer opnieuw op om de installatie volledig af te ronden!";
                    }
                    else
                    {
                        _updateInfoControl.InfoText =
                            "\r\nEr is een probleem met de installatie ...\r\nProbeer het later nogmaals!";
                    }

                    // Once processing has run, the button and labels are hidden whatever the
                    // outcome. Without a target file, the control keeps its state.
                    _updateInfoControl.ButtonUpdateVisible = false;
                    _updateInfoControl.ControlLabelsVisible = false;
                }
            }
            else
            {
                _updateInfoControl.InfoText =
                    "\r\nDeze update is al op uw systeem geïnstalleerd ...\r\nEr is geen verdere actie vereist!";
                _updateInfoControl.ButtonUpdateVisible = false;
                _updateInfoControl.ControlLabelsVisible = false;
            }

            Cursor.Current = Cursors.Default;
        }
    }
}
