/*
 * Drives the control center's updates page through xunit tests. Each test opens the form, takes
 * the single UpdateInfoControl row from the current page, and then clicks it, hides it or inspects
 * it. Suite.Pump waits for the asynchronous install to report before the tests assert. The cases
 * cover a successful install, a failed download that can be retried, an install folder that cannot
 * be created, numeric version comparison, and hiding an update and then restoring it through the
 * settings dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UControls;
using UCtrlCenter.SubForms;
using UShared.Objects;
using UShared.Runtime;
using Xunit;

namespace SYRETIA.Tests
{
    /// <summary>
    /// The updates page with the stand-in's update of the registered suite.
    /// </summary>
    public class UpdatesTests
    {
        /// <summary>
        /// xunit builds a new instance for each test, so every test starts from a freshly
        /// registered suite with a newly downloaded info file, which the version test below edits
        /// in the download folder.
        /// </summary>
        public UpdatesTests()
        {
            Suite.Reset();
            Suite.RegisterSuite();
            new Downloader().DownloadLatest_Update_ApplicationInfo();
        }

        /// <summary>
        /// Returns the rows of whatever page the form shows at call time, so tests call it again
        /// after each toolbar click.
        /// </summary>
        private static UpdateInfoControl[] Listed(UCtrlCenter.FormCtrlCenter form)
        {
            return Suite.ControlsOf<UpdateInfoControl>(ControlCenterTests.Page(form)).ToArray();
        }

        [Fact]
        public void AnUpdateIsDownloadedAndInstalledThenShownAsInstalled()
        {
            // The notes start at 1.0.0 so that the assertion after the install can show they were
            // rewritten to 1.0.1.
            var releaseNotes = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReleaseNotes.txt");
            File.WriteAllText(releaseNotes, "SYRETIA Control Center 1.0.0");
            var form = ControlCenterTests.Open(ContentForm.Search);

            var update = Listed(form).Single();
            Assert.Equal("1.0.1", update.UpdateVersion);
            update.buttonUpdate.PerformClick();

            // Pump returns false if the condition never holds, and the row's info text becomes the
            // failure message.
            Assert.True(Suite.Pump(() => update.InfoText.Contains("succesvol verwerkt")), update.InfoText);
            Assert.Equal("SYRETIA Control Center 1.0.1\r\n", File.ReadAllText(releaseNotes));
            // The .upd marker in the inspector folder records 1.0.1 as installed, and the next
            // page visit lists it that way.
            Assert.True(File.Exists(Path.Combine(UPathInfo.InspectorPath.FullName, Suite.SoftwareId, "Content_" + Suite.SoftwareId + "_v1.0.1.upd")));
            Assert.True(form.tsButtonProducts.Enabled);
            // Once the install ends, the lock file must be gone and the products button enabled
            // again.
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "ICCLock.tmp")));

            form.tsButtonUpdates.PerformClick();
            var installed = Listed(form).Single();
            Assert.Contains("al op uw systeem geïnstalleerd", installed.InfoText);
            Assert.False(installed.ButtonUpdateVisible);

            // The only row is an installed one, so hiding installed updates empties the list and
            // shows the info label instead.
            UserSettings.HideInstalledUpdates = true;
            form.tsButtonUpdates.PerformClick();
            Assert.Empty(Listed(form));
            Assert.True(((FormUpdates)ControlCenterTests.Page(form)).LabelInfo.Visible);
            form.Dispose();
        }

        [Fact]
        public void AFailedDownloadLeavesTheRowAndTheToolbarReadyForAnotherTry()
        {
            // The stand-in serves a copy of its data without the package
            var data = new DirectoryInfo(Suite.State.FullName + ".Data");
            // Copies every served file into a sibling folder, keeping its path relative to
            // Suite.Data, so the package can be moved without changing the shared data.
            foreach (var file in Suite.Data.GetFiles("*", SearchOption.AllDirectories))
            {
                var target = new FileInfo(data.FullName + file.FullName.Substring(Suite.Data.FullName.Length));
                target.Directory.Create();
                file.CopyTo(target.FullName, true);
            }
            // Renaming the 1.0.1 package makes its download fail.
            var package = data.GetFiles("Package_" + Suite.SoftwareId + "_v1.0.1.zip", SearchOption.AllDirectories).Single();
            package.MoveTo(package.FullName + ".away");
            Suite.StartStandIn(Suite.User, Suite.Password, data);
            try
            {
                var form = ControlCenterTests.Open(ContentForm.Updates);

                var update = Listed(form).Single();
                update.buttonUpdate.PerformClick();
                // After the failure the button reads Update again, so the row can be clicked once
                // more.
                Assert.True(Suite.Pump(() => update.buttonUpdate.Text == "Update"), update.buttonUpdate.Text);
                Assert.True(form.tsButtonProducts.Enabled);
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "ICCLock.tmp")));

                package.MoveTo(package.FullName.Replace(".away", ""));
                // The package was renamed back just above, so this second attempt runs, and the
                // button reads Annuleren while it does.
                update.buttonUpdate.PerformClick();
                Assert.Equal("Annuleren", update.buttonUpdate.Text);
                Assert.True(Suite.Pump(() => update.InfoText.Contains("succesvol verwerkt")), update.InfoText);
                form.Dispose();
            }
            finally
            {
                // Restarts the server with its default data so that later tests see the package.
                Suite.StartStandIn(Suite.User, Suite.Password);
            }
        }

        [Fact]
        public void AnUpdateThatTheFileReplacerCannotPutInPlaceIsReportedAsAProblem()
        {
            // The suite registered in a folder that cannot be made: a file stands in its path
            var blocker = Path.Combine(Suite.State.FullName, "blocker");
            // Because blocker is a file, the directory blocker/app cannot be created and the
            // update cannot be put in place.
            File.WriteAllText(blocker, "");
            new GeneralCommands().UpdateInspectorApplicationList(new List<AppInfo> { new AppInfo { SoftwareID = Suite.SoftwareId, ApplicationRootPath = Path.Combine(blocker, "app"), Executable = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateReflector.dll") } });
            var form = ControlCenterTests.Open(ContentForm.Updates);

            var update = Listed(form).Single();
            update.buttonUpdate.PerformClick();
            Assert.True(Suite.Pump(() => update.InfoText.Contains("probleem met de installatie")), update.InfoText);
            form.Dispose();
        }

        /// <summary>
        /// Versions are compared part by part (1.0.10 is newer than 1.0.9), and a section that the
        /// info file lacks reads as empty.
        /// </summary>
        [Fact]
        public void InstalledVersionsCountAsNumbersAndAMissingSectionAsEmpty()
        {
            var infoFile = Path.Combine(UPathInfo.DownloadPath.FullName, Suite.SoftwareId + ".txt");
            // Raises the offered version to 1.0.10 and removes the UPDATETYPE section, so
            // UpdateType must read as empty.
            File.WriteAllText(infoFile, Regex.Replace(File.ReadAllText(infoFile).Replace("1.0.1", "1.0.10"), @"\[UPDATETYPE\]\s*Onderhoudsupdate\s*", ""));
            var installed = Directory.CreateDirectory(Path.Combine(UPathInfo.InspectorPath.FullName, Suite.SoftwareId));
            // As text, 1.0.9 sorts after 1.0.10, so the asserts below pass only when the parts are
            // compared as numbers, with 10 above 9.
            foreach (var version in new[] { "1.0.9", "1.0.10" })
                File.Create(Path.Combine(installed.FullName, "Content_" + Suite.SoftwareId + "_v" + version + ".upd")).Close();
            var form = ControlCenterTests.Open(ContentForm.Updates);

            var update = Listed(form).Single();
            Assert.Equal("", update.UpdateType);
            Assert.Contains("al op uw systeem geïnstalleerd", update.InfoText);
            Assert.False(new ManifestComparer().CheckIfUpdateNecessary(installed.FullName, update));
            form.Dispose();
        }

        [Fact]
        public void AHiddenUpdateStaysOffTheListUntilTheSettingsRestoreIt()
        {
            var form = ControlCenterTests.Open(ContentForm.Updates);
            var page = (FormUpdates)ControlCenterTests.Page(form);

            // Calls the page's hide handler directly with the row as sender; the row stays off the
            // list even after the page is reopened.
            page.UpdateInfoControl_HideUpdateClicked(Listed(form).Single(), EventArgs.Empty);
            Assert.Empty(Listed(form));
            form.tsButtonUpdates.PerformClick();
            Assert.Empty(Listed(form));

            // DialogAnswerer collects the message boxes raised inside this block, so the restore
            // confirmation can be checked.
            using (var dialogs = new DialogAnswerer())
            {
                var settings = new USettings.FormSettings(form);
                settings.Show();
                // Switches to the second tab before the restore button is clicked.
                Suite.ControlsOf<System.Windows.Forms.TabControl>(settings).Single().SelectedIndex = 1;
                Suite.ControlsOf<System.Windows.Forms.Button>(settings).Single(b => b.Name == "buttonRestoreUpdates").PerformClick();
                Assert.Contains(dialogs.Read(), m => m.Contains("hersteld"));
            }
            form.tsButtonUpdates.PerformClick();
            // After the restore, the hidden update is listed again.
            Assert.Single(Listed(form));
            form.Dispose();
        }
    }
}
