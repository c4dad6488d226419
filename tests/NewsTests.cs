/*
 * Tests how news files are chosen, downloaded, unpacked and labelled. The constructor registers
 * the suite and copies the groups file and the default news page into the profile folder, which
 * the selection by group and the fallback page need. News writes a page named after a day before
 * today, with an optional .grp file of group numbers. Shown returns the file names that
 * CollectionNewsMessagesToShow yields, in its order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UCtrlCenter.Commands;
using UCtrlCenter.SubForms;
using UShared.Runtime;
using Xunit;

namespace SYRETIA.Tests
{
    /// <summary>
    /// Which news the news page shows, in which order, and its date label.
    /// </summary>
    public class NewsTests
    {
        public NewsTests()
        {
            Suite.Reset();
            Suite.RegisterSuite();
            // Group 1 holds the suite, group 2 another application.
            Suite.CopyData("DistributionGroups.xml", UPathInfo.ProfilePath);
            Suite.CopyData("DefaultNewsPage.html", UPathInfo.ProfilePath);
        }

        private static string News(int daysAgo, string groups)
        {
            // For daysAgo = 2 the name is the yyMMdd of two days back followed by "_1.html". The
            // .grp companion keeps the same stem.
            var name = DateTime.Today.AddDays(-daysAgo).ToString("yyMMdd") + "_1.html";
            File.WriteAllText(Path.Combine(UPathInfo.NewsPath.FullName, name), "<html></html>");
            if (groups != null) File.WriteAllText(Path.Combine(UPathInfo.NewsPath.FullName, name.Replace(".html", ".grp")), groups);
            return name;
        }

        private static string[] Shown()
        {
            return new Commander(null).SubSYRETIANews.CollectNewsMessagesToShow(UPathInfo.NewsPath).Select(u => Path.GetFileName(u.LocalPath)).ToArray();
        }

        [Fact]
        public void TheWorkstationsNewsNewestFirstAndTheDefaultPageWhenItIsOld()
        {
            // Only files whose groups include 1 are expected: the "2;1" and "1" pages, newest
            // first. The group 2 page and the page without a .grp are left out.
            var older = News(5, "2;1");
            var newer = News(2, "1");
            News(1, "2");
            News(0, null);

            Assert.Equal(new[] { newer, older }, Shown());

            foreach (var file in UPathInfo.NewsPath.GetFiles()) file.Delete();
            // With a ten-day-old page as the only news, the default page is expected ahead of it.
            var old = News(10, "1");
            Assert.Equal(new[] { "DefaultNewsPage.html", old }, Shown());
        }

        /// <summary>
        /// The download keeps the news of the workstation's groups only: here the suite is in
        /// group 2, and the stand-in's 261207_1 is for group 1 alone.
        /// </summary>
        [Fact]
        public void TheNewsDownloadKeepsTheWorkstationsNewsOnly()
        {
            // Swaps group IDs 1 and 2 in the groups file by way of the temporary ID 9, so that
            // each group takes the other's place.
            File.WriteAllText(Path.Combine(UPathInfo.ProfilePath.FullName, "DistributionGroups.xml"),
                File.ReadAllText(Path.Combine(Suite.Data.FullName, "DistributionGroups.xml")).Replace("<GroupID>1</GroupID>", "<GroupID>9</GroupID>").Replace("<GroupID>2</GroupID>", "<GroupID>1</GroupID>").Replace("<GroupID>9</GroupID>", "<GroupID>2</GroupID>"));

            Assert.True(new Downloader().DownloadLatestNewsMessages());

            Assert.Equal(new[] { "261211_1.grp", "261211_1.html" }, UPathInfo.NewsPath.GetFiles().Select(f => f.Name).OrderBy(n => n));
        }

        /// <summary>
        /// A news archive may hold a folder (the page's images): it is unpacked with it, again at
        /// the next download.
        /// </summary>
        [Fact]
        public void ANewsArchiveWithAFolderIsUnpacked()
        {
            var news = UPathInfo.NewsPath.FullName;
            // The unpack runs twice, so the second pass meets the folder and the file left by the
            // first and must still write over them.
            for (var download = 0; download < 2; download++)
            {
                using (var archive = ZipFile.Open(Path.Combine(news, "NewsMsg.zip"), ZipArchiveMode.Create))
                {
                    // In the zip format, an entry name ending in a slash is a directory entry.
                    archive.CreateEntry("261211_1_bestanden/");
                    using (var writer = new StreamWriter(archive.CreateEntry("261211_1_bestanden/logo.png").Open())) writer.Write("png");
                    using (var writer = new StreamWriter(archive.CreateEntry("261211_1.html").Open())) writer.Write("<img src=\"261211_1_bestanden/logo.png\">");
                }
                var existing = Directory.GetFiles(news, "*.html").ToList();

                new GeneralCommands().DecompressFilesToDirectory(existing, news, "NewsMsg.zip");

                Assert.Equal("png", File.ReadAllText(Path.Combine(news, "261211_1_bestanden", "logo.png")));
                // The archive is expected to be gone afterwards. GetFiles lists no subfolders, so
                // the page is the only file left.
                Assert.Equal(new[] { "261211_1.html" }, UPathInfo.NewsPath.GetFiles().Select(f => f.Name));
            }
        }

        [Fact]
        public void TheDateLabelOfDatedUndatedAndDefaultPages()
        {
            var page = new FormSYRETIANews();
            var news = new Commander(page).SubSYRETIANews;
            Func<string, Uri> file = name => new Uri(Path.Combine(UPathInfo.NewsPath.FullName, name));

            // With two pages the first is shown: Next is off and Previous is on. Its label is
            // built from the yyMMdd prefix, formatted with the current culture's long date
            // pattern.
            news.ShowNewsMessagesInForm(new List<Uri> { file("261211_1.html"), file("261207_1.html") });
            Assert.Equal("Publicatiedatum: " + new DateTime(2026, 12, 11).ToString("D"), page.labelNewsDate.Text);
            Assert.False(page.buttonNext.Enabled);
            Assert.True(page.buttonPrevious.Enabled);

            news.ShowNewsMessagesInForm(new List<Uri> { file("Aankondiging.html") });
            Assert.Equal("Publicatiedatum: niet bekend!", page.labelNewsDate.Text);

            news.ShowNewsMessagesInForm(new List<Uri> { new Uri(Path.Combine(UPathInfo.ProfilePath.FullName, "DefaultNewsPage.html")) });
            Assert.Equal("SYRETIA Informatie Algemeen", page.labelNewsDate.Text);

            news.ShowNewsMessagesInForm(new List<Uri>());
            Assert.Equal("Er is momenteel geen actueel nieuws beschikbaar!", page.labelNewsDate.Text);
            Assert.False(page.buttonPrevious.Enabled);
        }
    }
}
