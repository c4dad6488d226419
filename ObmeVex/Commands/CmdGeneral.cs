/*
 * Tracks which news item counts as seen and switches the tray icon to an alert state when a newer
 * one exists. News items are *.html files in the news folder, and a .dnws file in the daily folder
 * marks the last shown one. Names are compared as numbers after lowercasing, trimming and removing
 * underscores and ".html", so "12_34.html" becomes 1234. RestoreTrayIcon resets the icon and
 * rewrites the marker for the current newest item, so later checks find nothing new until another
 * file arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObmeVex.Properties;
using UShared.Runtime;

namespace ObmeVex.Commands
{
    internal class CmdGeneral
    {
        private readonly FormSystray _formSystray;

        internal CmdGeneral(FormSystray formSystray)
        {
            _formSystray = formSystray;
        }

        /// <summary>
        /// Shows the alert only when the newest item's number is greater than initialMessage's
        /// number. Otherwise the icon is left as it is, not reset. An empty or unparsable name
        /// parses to 0, so an empty initialMessage against newest "2_5.html" compares 0 with 25 and
        /// shows the alert.
        /// </summary>
        internal void ChangeTrayIconOnNewMessage(string initialMessage)
        {
            try
            {
                var latestTrayMessage = ReadNewestNewsMessageFromNewsFolder();
                var newestNewsItem = string.Empty;
                var dnwsIndex = string.Empty;
                var showNewNewsIcon = false;

                if (!string.IsNullOrEmpty(latestTrayMessage))
                {
                    newestNewsItem = latestTrayMessage.ToLower().Trim().Replace("_", "").Replace(".html", "");
                }

                if (!string.IsNullOrEmpty(initialMessage))
                {
                    dnwsIndex = initialMessage.ToLower().Trim().Replace("_", "").Replace(".html", "");
                }

                int.TryParse(dnwsIndex, out var currentMessage);

                int.TryParse(newestNewsItem, out var newNewsItem);

                if (currentMessage < newNewsItem)
                {
                    showNewNewsIcon = true;
                }

                if (!showNewNewsIcon)
                {
                    return;
                }

                _formSystray.notifyIcon1.Icon = Resources.SYRETIA_Updater_Grey_16_Msg;
                _formSystray.notifyIcon1.Text = "Er zijn nieuwe SYRETIA-Nieuwsberichten beschikbaar!";
                _formSystray.notifyIcon1.BalloonTipText = _formSystray.notifyIcon1.Text;
                _formSystray.cMnuNewsMessages.Image = Resources.Exclamation_Green_16;
            }
            catch
            {
                // Any failure resets the tray, which through RestoreTrayIcon also deletes and
                // recreates the .dnws marker.
                RestoreTrayIcon();
            }
        }

        /// <summary>
        /// Returns the .html name of the last shown item. With forceCreateNew, every .dnws marker
        /// is deleted first, and ones that can't be deleted are skipped. When no marker exists, one
        /// is made from the newest name with .html swapped for .dnws, and any exception there
        /// returns empty.
        /// </summary>
        internal string CheckForLatestNewsFileShowed(bool forceCreateNew)
        {
            if (forceCreateNew)
            {
                var oldNewsFiles = Directory.GetFiles(UPathInfo.DailyPath.FullName, "*.dnws");
                foreach (var oldFile in oldNewsFiles)
                {
                    try
                    {
                        File.Delete(oldFile);
                    }
                    catch
                    {
                        // skip
                    }
                }
            }

            // Only the first marker is used if several exist. FirstOrDefault gives null when there
            // are none, which the empty check covers.
            var existingMessage = Directory.GetFiles(Path.Combine(UPathInfo.DailyPath.FullName), "*.dnws").FirstOrDefault();

            if (string.IsNullOrEmpty(existingMessage))
            {
                try
                {
                    // .dnws (daily news view) is the message extension to identify that is showed from last date.
                    var newestnews = ReadNewestNewsMessageFromNewsFolder();
                    // Close releases the handle that File.Create returns, leaving an empty marker
                    // file.
                    File.Create(new FileInfo(Path.Combine(UPathInfo.DailyPath.FullName, newestnews.Replace(".html", ".dnws"))).FullName).Close();
                    return newestnews;
                }
                catch
                {
                    return string.Empty;
                }
            }

            return new FileInfo(existingMessage).Name.Replace(".dnws", ".html");
        }

        /// <summary>
        /// Clears the read-only bit on every file and subdirectory below folderPath, walking the
        /// tree with an explicit stack instead of recursion. A failure on one item is skipped, but
        /// an exception while listing a directory ends the whole walk.
        /// </summary>
        internal void RemoveReadOnlyAttribute(string folderPath)
        {
            var directories = new Stack<string>();
            directories.Push(folderPath);
            while (directories.Count > 0)
            {
                var directory = new DirectoryInfo(directories.Pop());
                var files = directory.GetFiles();
                var directoryList = directory.GetDirectories();
                foreach (var file in files)
                {
                    try
                    {
                        file.Attributes = file.Attributes & ~(FileAttributes.ReadOnly);
                    }
                    catch
                    {
                        // skip
                    }
                }

                foreach (var dir in directoryList)
                {
                    try
                    {
                        dir.Attributes = dir.Attributes & ~(FileAttributes.ReadOnly);
                    }
                    catch
                    {
                        // skip
                    }

                    // Pushed even when the attribute change failed, so the subdirectory's contents
                    // are still visited.
                    directories.Push(dir.FullName);
                }
            }
        }

        /// <summary>
        /// Restores the normal icon, version text and an empty menu image, then forces a new marker
        /// so the current newest item counts as seen.
        /// </summary>
        internal void RestoreTrayIcon()
        {
            _formSystray.notifyIcon1.Icon = Resources.SYRETIA_Updater_Grey_16;
            _formSystray.notifyIcon1.Text = "SYRETIA Control Center v" + new GeneralCommands().GetUpdaterCentralVersionNumber();
            _formSystray.notifyIcon1.BalloonTipText = _formSystray.notifyIcon1.Text;
            _formSystray.cMnuNewsMessages.Image = null;
            CheckForLatestNewsFileShowed(true);
        }

        /// <summary>
        /// Returns the first remaining name in descending full-path string order, or empty. The
        /// pick follows string order, not the parsed number. Walking backwards lets Remove drop
        /// entries without shifting ones still to be visited. An .html file with no matching .grp
        /// file is deleted from disk as well as from the list. A file whose stripped name parses to
        /// 0 or less is only dropped from the list.
        /// </summary>
        private string ReadNewestNewsMessageFromNewsFolder()
        {
            var newsItems = UPathInfo.NewsPath.GetFiles("*.html").OrderByDescending(a => a.FullName).ToList();

            for (int i = newsItems.Count - 1; i >= 0; i--)
            {
                if (!new FileInfo(newsItems[i].FullName.Replace(".html", ".grp")).Exists)
                {
                    newsItems[i].Delete();
                    newsItems.Remove(newsItems[i]);
                    continue;
                }

                int.TryParse(newsItems[i].Name.Trim().ToLower().Replace("_", "").Replace(".html", ""), out var messageDate);

                if (messageDate <= 0)
                {
                    newsItems.Remove(newsItems[i]);
                }
            }

            if (newsItems.Count <= 0)
            {
                return string.Empty;
            }

            // For I'm only need the first item.
            return newsItems[0].Name;
        }
    }
}
