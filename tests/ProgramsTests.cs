/*
 * Tests the tray program, the Director and the TeldaVel host. This covers news signalling in the
 * tray, the tray's exit when autorun is off, registration with the Update Inspector, clearing
 * read-only flags, the workstation ID, installing pending updates and the host's lifetime.
 * Creating a Director or the tray goes through Suite.WithDirectorStart, which waits until the
 * downloads started with it have written the default news page, so that none of them spills into
 * the next test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ObmeVex;
using UCtrlCenter;
using UpdateReflector;
using UShared.Objects;
using UShared.Runtime;
using Xunit;

namespace SYRETIA.Tests
{
    /// <summary>
    /// The three programs' own jobs: the tray, the timer service's start and TeldaVel's start, and
    /// the registration that the Director does for all of them.
    /// </summary>
    public class ProgramsTests
    {
        public ProgramsTests()
        {
            Suite.Reset();
        }

        private static void News(string name, bool withGroups = true)
        {
            File.WriteAllText(Path.Combine(UPathInfo.NewsPath.FullName, name + ".html"), "<html></html>");
            if (withGroups) File.WriteAllText(Path.Combine(UPathInfo.NewsPath.FullName, name + ".grp"), "1");
        }

        [Fact]
        public void TheTrayShowsTheNewsIconForNewsNewerThanItsMarker()
        {
            News("261201_1");
            // The .dnws file marks 261201_1 as already seen, so only pages named after it count as
            // new.
            File.Create(Path.Combine(UPathInfo.DailyPath.FullName, "261201_1.dnws")).Close();

            var tray = Suite.WithDirectorStart(() => new FormSystray());
            var news = new ObmeVex.Commands.Commander(tray).General;
            Assert.StartsWith("SYRETIA Control Center v", tray.notifyIcon1.Text);

            // News without its group file is removed and does not count.
            News("261215_1", false);
            // CheckForLatestNewsFileShowed(false) reports whether newer news exists, and
            // ChangeTrayIconOnNewMessage applies that to the icon. The page without a .grp file is
            // deleted by these calls and leaves the icon unchanged.
            news.ChangeTrayIconOnNewMessage(news.CheckForLatestNewsFileShowed(false));
            Assert.StartsWith("SYRETIA Control Center v", tray.notifyIcon1.Text);
            Assert.False(File.Exists(Path.Combine(UPathInfo.NewsPath.FullName, "261215_1.html")));

            // 261210_1 sorts after the marker's 261201_1, so it counts as new.
            News("261210_1");
            news.ChangeTrayIconOnNewMessage(news.CheckForLatestNewsFileShowed(false));
            Assert.Equal("Er zijn nieuwe SYRETIA-Nieuwsberichten beschikbaar!", tray.notifyIcon1.Text);
            Assert.NotNull(tray.cMnuNewsMessages.Image);

            // Opening the Control Center from the menu restores the icon and renews the marker.
            news.RestoreTrayIcon();
            Assert.StartsWith("SYRETIA Control Center v", tray.notifyIcon1.Text);
            // RestoreTrayIcon replaces the old marker with one named after the newest page, so a
            // single .dnws file remains.
            Assert.Equal(new[] { "261210_1.dnws" }, UPathInfo.DailyPath.GetFiles("*.dnws").Select(f => f.Name));
        }

        [Fact]
        public void TheTrayStartedWithWindowsEndsAtOnceWhenItsAutorunIsOff()
        {
            UserSettings.TrayAutorun = false;
            // /s:True starts the tray as if started with Windows. With autorun off it must exit
            // within 20 seconds; with autorun on it must still run after 5 seconds, and it is then
            // killed.
            var tray = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObmeVex.exe"), "/s:True") { UseShellExecute = false });
            Assert.True(tray.WaitForExit(20000));

            UserSettings.TrayAutorun = true;
            tray = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObmeVex.exe"), "/s:True") { UseShellExecute = false });
            Assert.False(tray.WaitForExit(5000));
            tray.Kill();
        }

        /// <summary>
        /// The Director registers the calling program's suite, and the registration drops the
        /// applications and folders that are gone.
        /// </summary>
        [Fact]
        public void TheDirectorRegistersTheSuiteAndDropsWhatIsGone()
        {
            // Seeds the list with an application whose paths do not exist, and makes folders for
            // it and for the suite, so the registration has one entry to drop and one to keep.
            new GeneralCommands().UpdateInspectorApplicationList(new List<AppInfo> { new AppInfo { SoftwareID = "SYRETIA.GONE.APP", ApplicationRootPath = "/nowhere/", Executable = "/nowhere/Gone.exe" } });
            Directory.CreateDirectory(Path.Combine(UPathInfo.InspectorPath.FullName, "SYRETIA.GONE.APP"));
            Directory.CreateDirectory(Path.Combine(UPathInfo.InspectorPath.FullName, Suite.SoftwareId));

            Suite.WithDirectorStart(() => new Director());

            var registered = new GeneralCommands().ReadInspectorApplicationList().Single();
            Assert.Equal(Suite.SoftwareId, registered.SoftwareID);
            Assert.Equal("UpdateReflector.dll", Path.GetFileName(registered.Executable));
            Assert.Equal(new[] { Suite.SoftwareId }, UPathInfo.InspectorPath.GetDirectories().Select(d => d.Name));

            // A manifest that cannot be read is left as it is, with the folders of its applications.
            var manifest = Path.Combine(UPathInfo.InspectorPath.FullName, "SYRETIARegisteredApps.xml");
            // Unclosed XML makes the manifest unreadable. RegisterSuite must then leave both the
            // file and the unlisted application's folder as they are.
            File.WriteAllText(manifest, "<SYRETIARegisteredApps><AppInfo>");
            Directory.CreateDirectory(Path.Combine(UPathInfo.InspectorPath.FullName, "SYRETIA.OTHER.APP"));
            Suite.RegisterSuite();
            Assert.Equal("<SYRETIARegisteredApps><AppInfo>", File.ReadAllText(manifest));
            Assert.True(Directory.Exists(Path.Combine(UPathInfo.InspectorPath.FullName, "SYRETIA.OTHER.APP")));
        }

        /// <summary>
        /// The tray clears the read-only flag of the files and folders in its shared folder, at
        /// every depth.
        /// </summary>
        [Fact]
        public void TheTrayClearsTheReadOnlyFlagsInItsSharedFolder()
        {
            var shared = Directory.CreateDirectory(Path.Combine(Suite.State.FullName, "AlmeDex"));
            var leaf = shared.CreateSubdirectory("Data").CreateSubdirectory("Leeg");
            var file = new FileInfo(Path.Combine(leaf.Parent.FullName, "Data.dat"));
            File.WriteAllText(file.FullName, "");
            // The flag is set on the Data folder, on a file in it and on an empty folder inside
            // it, so clearing it from the shared root has to recurse.
            foreach (var item in new FileSystemInfo[] { file, leaf, leaf.Parent }) item.Attributes |= FileAttributes.ReadOnly;

            new ObmeVex.Commands.CmdGeneral(null).RemoveReadOnlyAttribute(shared.FullName);

            foreach (var item in new FileSystemInfo[] { file, leaf, leaf.Parent })
            {
                item.Refresh();
                Assert.False(item.Attributes.HasFlag(FileAttributes.ReadOnly), item.FullName);
            }
        }

        [Fact]
        public void TheWorkstationKeepsItsIdAcrossRuns()
        {
            var director = Suite.WithDirectorStart(() => new Director());

            var id = director.RegisterICCUniqueWorkstationID();
            Assert.NotEqual(Guid.Empty, id);
            // Without renewal the same ID must come back. Passing true must create a new ID and
            // write it as the first line of LocalId.icc.
            Assert.Equal(id, director.RegisterICCUniqueWorkstationID());

            var renewed = director.RegisterICCUniqueWorkstationID(true);
            Assert.NotEqual(id, renewed);
            Assert.Equal(renewed.ToString(), File.ReadLines(Path.Combine(UPathInfo.LocalPath.FullName, "LocalId.icc")).First());
        }

        /// <summary>
        /// At its start the timer service installs the updates that were unpacked but not yet
        /// put in place: the newest, 1.0.10 rather than 1.0.9.
        /// </summary>
        [Fact]
        public void TheTimerServiceInstallsPendingUpdatesAtItsStart()
        {
            var workingFolder = Directory.CreateDirectory(Path.Combine(UPathInfo.InspectorPath.FullName, Suite.SoftwareId));
            var unpacked = Directory.CreateDirectory(Path.Combine(workingFolder.FullName, "[ APPLICATIE ROOT FOLDER ]"));
            var destination = Path.Combine(Suite.State.FullName, "Pending.txt");
            // Each version gets a .upd file in the suite's working folder, holding a serialized
            // list with one UpdateFile that copies Pending.<version> to Pending.txt. Only the
            // 1.0.10 source lies inside the unpacked folder.
            foreach (var version in new[] { "1.0.9", "1.0.10" })
            {
                var source = Path.Combine(version == "1.0.9" ? Suite.State.FullName : unpacked.FullName, "Pending." + version);
                File.WriteAllText(source, version);
                using (var upd = File.Create(Path.Combine(workingFolder.FullName, "Content_" + Suite.SoftwareId + "_v" + version + ".upd")))
                    new BinaryFormatter().Serialize(upd, new List<UpdateFile> { new UpdateFile { Source = new FileInfo(source), Destination = new FileInfo(destination) } });
            }

            Suite.WithDirectorStart(() => new Director()).Updates_InstallAllFromInspectorFolder();

            // Pending.txt holding "1.0.10" means that version was put in place last or alone,
            // although as text it sorts before 1.0.9.
            Assert.Equal("1.0.10", File.ReadAllText(destination));
            // The unpacked folder is expected to be removed once its updates are installed.
            Assert.Empty(workingFolder.GetDirectories());
        }

        [Fact]
        public void TeldaVelOpensTheControlCenterAndEndsWithIt()
        {
            // Creating the host form opens the Control Center. Single asserts that exactly one is
            // open.
            var host = new TeldaVel.FormDummy();
            var controlCenter = Application.OpenForms.OfType<FormCtrlCenter>().Single();
            Suite.Pump(500);
            Assert.IsType<UCtrlCenter.SubForms.FormUpdates>(ControlCenterTests.Page(controlCenter));

            controlCenter.Close();
            Assert.True(host.IsDisposed);
        }
    }
}
