/*
 * Tests the Downloader client against the local service process that Suite starts and reaches
 * through http_proxy. The tests cover the online status, a page download, refusal for a different
 * service account, and a full service cycle run from the Director.
 */
using System.IO;
using System.Linq;
using UpdateReflector;
using UShared.Runtime;
using Xunit;

namespace SYRETIA.Tests
{
    /// <summary>
    /// The UCom service through the client (Downloader), against the stand-in.
    /// </summary>
    public class ServiceTests
    {
        public ServiceTests()
        {
            Suite.Reset();
        }

        [Fact]
        public void OnlineCheckAndDownloadOfTheContactPage()
        {
            var downloader = new Downloader();

            Assert.True(downloader.CheckWebserviceOnlineStatus());
            Assert.True(downloader.DownloadSYRETIAContactPage());
            Assert.Equal(File.ReadAllText(Path.Combine(Suite.Data.FullName, "ContactPage.html")), File.ReadAllText(Path.Combine(UPathInfo.ProfilePath.FullName, "ContactPage.html")));
        }

        [Fact]
        public void AnotherServiceAccountIsRefused()
        {
            // The server now expects another account, so the client's credentials fail. The
            // finally block restarts the server for the suite's account, because Reset only starts
            // a server when none is running.
            Suite.StartStandIn("someone-else", Suite.Password);
            try
            {
                var downloader = new Downloader();
                Assert.False(downloader.CheckWebserviceOnlineStatus());
                Assert.False(downloader.DownloadGroupInfoFile());
                Assert.False(File.Exists(Path.Combine(UPathInfo.ProfilePath.FullName, "DistributionGroups.xml")));
            }
            finally
            {
                Suite.StartStandIn(Suite.User, Suite.Password);
            }
        }

        /// <summary>
        /// QuateVio's cycle registers the workstation and fills the suite's folders.
        /// </summary>
        [Fact]
        public void TheServiceCycleFillsTheSuitesFolders()
        {
            Suite.RegisterSuite();

            Suite.WithDirectorStart(() => new Director()).Winservice_StartFullApplicationProcessAsync();

            // The cycle runs asynchronously, so the test pumps messages until the suite's .txt
            // appears in the download folder, then pumps 300 ms more for the remaining writes.
            Assert.True(Suite.Pump(() => File.Exists(Path.Combine(UPathInfo.DownloadPath.FullName, Suite.SoftwareId + ".txt"))));
            Suite.Pump(300);
            foreach (var profile in new[] { "ContactPage.html", "DefaultNewsPage.html", "SYRETIAAddresses.xml", "DistributionGroups.xml" })
                Assert.True(File.Exists(Path.Combine(UPathInfo.ProfilePath.FullName, profile)), profile);
            Assert.Equal(4, UPathInfo.NewsPath.GetFiles().Length);
            Assert.True(File.Exists(Path.Combine(UPathInfo.AdvertisePath.FullName, "Advert_01.png")));
            var workstationId = File.ReadLines(Path.Combine(UPathInfo.LocalPath.FullName, "LocalId.icc")).First();
            // The server records the workstation as a file named after the ID from LocalId.icc,
            // under its state folder's Workstations folder.
            Assert.True(File.Exists(Path.Combine(Suite.State.FullName, "Workstations", workstationId + ".txt")));
        }
    }
}
