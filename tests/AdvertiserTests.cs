using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UAdvertiser;
using UAdvertiser.Runtime;
using UCtrlCenter;
using UCtrlCenter.SubForms;
using UpdateReflector;
using UShared.Runtime;
using Xunit;

namespace SYRETIA.Tests
{
    /// <summary>
    /// The adverts and the new-update popup, as the tray and the timer service show them.
    /// </summary>
    public class AdvertiserTests
    {
        private readonly Director _director;

        public AdvertiserTests()
        {
            Suite.Reset();
            _director = Suite.WithDirectorStart(() => new Director());
        }

        /// <summary>
        /// Copies the one sample image under a new name. A null groups leaves the advert without a
        /// .grp file.
        /// </summary>
        private static void Advert(string name, string groups)
        {
            File.Copy(Path.Combine(Suite.Data.FullName, "Adverts", "Advert_01.png"), Path.Combine(UPathInfo.AdvertisePath.FullName, name + ".png"));
            if (groups != null) File.WriteAllText(Path.Combine(UPathInfo.AdvertisePath.FullName, name + ".grp"), groups);
        }

        /// <summary>
        /// Pumps messages for 200 first, so that forms opened by the previous call are visible.
        /// </summary>
        private static T[] Shown<T>() where T : Form
        {
            Suite.Pump(200);
            return Application.OpenForms.OfType<T>().Where(f => f.Visible).ToArray();
        }

        private static int AdvertPopups()
        {
            return Shown<Form>().Count(f => f.Name == "FormAdvertise");
        }

        [Fact]
        public void TheAdvertsOfTheWorkstationsGroupsAreCollected()
        {
            // The expected A and D imply that the workstation is in group 1 but not in 2 or 3. D
            // qualifies through the 1 in its semicolon list, and C, which has no .grp file, is
            // left out.
            Advert("A", "1");
            Advert("B", "2");
            Advert("C", null);
            Advert("D", "3;1");

            var adverts = new Advertiser(UPathInfo.AdvertisePath).CollectImagesToShow();

            Assert.Equal(new[] { "A.png", "D.png" }, adverts.Select(a => a.ImageFile.Name));
        }

        [Fact]
        public void TheTimersAdvertShowsOnceADayTheMenusAlwaysUnlessTurnedOff()
        {
            Advert("A", "1");

            // Going by the test's name, (true, true) is the timer's call and (false, false) the
            // menu's. The return value matches the number of popups shown.
            Assert.Equal(1, _director.Advertise_PopupSYRETIAAdvertise(true, true));
            Assert.Equal(1, AdvertPopups());
            _director.Advertise_CloseSYRETIAAdvertise();
            Assert.Equal(0, AdvertPopups());

            // A second timer call on the same day shows nothing.
            _director.Advertise_PopupSYRETIAAdvertise(true, true);
            Assert.Equal(0, AdvertPopups());

            Assert.Equal(1, _director.Advertise_PopupSYRETIAAdvertise(false, false));
            Assert.Equal(1, AdvertPopups());
            _director.Advertise_CloseSYRETIAAdvertise();

            // Turning adverts off stops the menu's call as well.
            UserSettings.DontShowAdvertisements = true;
            Assert.Equal(0, _director.Advertise_PopupSYRETIAAdvertise(false, false));
        }

        /// <summary>
        /// The timer service's popup for a newer update: once a day, and its click opens the
        /// updates page.
        /// </summary>
        [Fact]
        public void TheNewUpdatePopupShowsOnceADayAndOpensTheUpdatesPage()
        {
            // The Director registered the suite at its start.
            _director.Webservice_UpdateLatestUpdateInfoFiles();

            _director.Messenger_ShowPopupNewUpdateAvailable();
            var popup = Shown<FormPopupMsg>().Single();
            var message = Suite.ControlsOf<Label>(popup).Single();
            Assert.Equal("Er is een 'SYRETIA Control Center' -update beschikbaar voor uw systeem!", message.Text);

            // Raises the label's click by invoking the protected Control.OnClick through
            // reflection. It is wrapped like the Director's start because the click opens the
            // Control Center.
            Suite.WithDirectorStart(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(message, new object[] { EventArgs.Empty }));
            var controlCenter = Shown<FormCtrlCenter>().Single();
            Assert.IsType<FormUpdates>(ControlCenterTests.Page(controlCenter));
            Assert.Empty(Shown<FormPopupMsg>());

            // The popup was already shown today, so a second call shows none.
            _director.Messenger_ShowPopupNewUpdateAvailable();
            Assert.Empty(Shown<FormPopupMsg>());
            controlCenter.Dispose();
        }

        /// <summary>
        /// The popup compares versions part by part: 1.1.0 is newer than 1.0.10, which is newer
        /// than 1.0.9.
        /// </summary>
        [Fact]
        public void TheNewUpdatePopupComparesVersionsPartByPart()
        {
            _director.Webservice_UpdateLatestUpdateInfoFiles();
            var infoFile = Path.Combine(UPathInfo.DownloadPath.FullName, Suite.SoftwareId + ".txt");
            var info = File.ReadAllText(infoFile);
            // Installed versions are stood for by empty .upd files named
            // Content_{id}_v{version}.upd. Each File.Create stream is closed at once.
            var installed = Directory.CreateDirectory(Path.Combine(UPathInfo.InspectorPath.FullName, Suite.SoftwareId));

            foreach (var version in new[] { "1.0.9", "1.0.10" })
                File.Create(Path.Combine(installed.FullName, "Content_" + Suite.SoftwareId + "_v" + version + ".upd")).Close();
            // With 1.0.9 and 1.0.10 installed, a latest version of 1.0.10 is not newer, so no
            // popup appears. Compared as text, 1.0.9 would sort after 1.0.10.
            File.WriteAllText(infoFile, info.Replace("1.0.1", "1.0.10"));
            _director.Messenger_ShowPopupNewUpdateAvailable();
            Assert.Empty(Shown<FormPopupMsg>());

            // 1.1.0 beats 1.0.10 at the second part, 1 against 0, so the popup appears.
            File.WriteAllText(infoFile, info.Replace("1.0.1", "1.1.0"));
            _director.Messenger_ShowPopupNewUpdateAvailable();
            Assert.Single(Shown<FormPopupMsg>());
        }
    }
}
