/*
 * Gathers local news pages for this workstation's applications and shows them in the news form's
 * browser. CollectNewsMessagesToShow builds the list newest name first and puts a default page in
 * front when the newest page is over a week old. ShowNewsMessagesInForm shows the first entry, and
 * NavigateNewsMessage steps from the page the browser is on. Because the list runs newest first,
 * Next moves toward index 0. SetDateLabel fills the date label from a page's file name, with the
 * default page and an empty list handled separately.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UCtrlCenter.Runtime;
using UCtrlCenter.SubForms;
using UShared.Runtime;

namespace UCtrlCenter.Commands
{
    internal class CmdFormSYRETIANews
    {
        private readonly FormSYRETIANews _formSYRETIANews;

        internal CmdFormSYRETIANews(FormSYRETIANews formSYRETIANews)
        {
            _formSYRETIANews = formSYRETIANews;
        }

        internal List<Uri> CollectNewsMessagesToShow(DirectoryInfo newsPath)
        {
            var downloader = new Downloader();
            var workstationApps = new GeneralCommands().Get_All_WorkStationLocalApplications_AppCode();
            var wholeList = downloader.News_GetAllAvailableNewsMessages(newsPath);
            var filteredList = downloader.News_FilterForLocalApplications(wholeList, workstationApps);
            // Sorting by the full URI text, descending, puts the newest page first when names
            // start with a year-month-day prefix in a shared folder.
            filteredList = filteredList.OrderByDescending(a => a.OriginalString).ToList();
            if (filteredList.Count <= 0) return filteredList;

            // The date comes from the last URI segment, the file name. An unreadable name yields
            // the year-1900 sentinel, which counts as older than seven days and also brings in the
            // default page.
            var lastFoundNewsDate = TryParseDateFromFileName(filteredList[0].Segments[filteredList[0].Segments.Length - 1], out _);
            if (lastFoundNewsDate.Date < DateTime.Now.Date.AddDays(-7))
            {
                var defaultNewsPage = GetDefaultNewsMessage(UPathInfo.ProfilePath).FirstOrDefault();
                if (defaultNewsPage != null) filteredList.Insert(0, defaultNewsPage);
            }

            return filteredList;
        }

        /// <summary>
        /// Returns zero or one URI, so a missing default page adds nothing.
        /// </summary>
        internal List<Uri> GetDefaultNewsMessage(DirectoryInfo profilePath)
        {
            var defaultMsgList = new List<Uri>();
            var filePath = Path.Combine(profilePath.FullName, "DefaultNewsPage.html");
            if (File.Exists(filePath)) defaultMsgList.Add(new Uri(filePath));
            return defaultMsgList;
        }

        internal void NavigateNewsMessage(List<Uri> newsList, Navigate navigate)
        {
            if (newsList == null || newsList.Count == 0)
            {
                ShowNewsMessagesInForm(new List<Uri>());
                return;
            }

            var current = _formSYRETIANews.webBrowser1.Url;
            // FindIndex gives -1 when the shown page is not in the list, and the clamping below
            // then lands on index 0 in either direction.
            var index = newsList.FindIndex(a => a.LocalPath.Equals(current.LocalPath));

            if (navigate.Equals(Navigate.Next))
                index -= 1;
            else
                index += 1;
            if (index < 0) index = 0;
            if (index > newsList.Count - 1) index = newsList.Count - 1;
            try
            {
                if (!File.Exists(newsList[index].LocalPath))
                {
                    // A page whose file is gone is dropped from the caller's list and the step is
                    // retried. Each retry shortens the list, so it ends at an existing page or at
                    // the empty-list case above.
                    newsList.RemoveAt(index);
                    NavigateNewsMessage(newsList, navigate);
                    return;
                }

                // Next is enabled only above index 0, and Previous only below the last index. For
                // example, index 0 of 3 pages enables Previous alone.
                _formSYRETIANews.buttonNext.Enabled = index > 0;
                _formSYRETIANews.buttonPrevious.Enabled = index < newsList.Count - 1;
                _formSYRETIANews.webBrowser1.Navigate(newsList[index]);
                _formSYRETIANews.webBrowser1.Visible = true;
                _formSYRETIANews.webBrowser1.Focus();
                _formSYRETIANews.webBrowser1.Select();
                _formSYRETIANews.webBrowser1?.Document?.Body?.Focus();
                SetDateLabel(new FileInfo(newsList[index].LocalPath));
            }
            catch
            {
                // Any failure hides the browser and shows the no-news text.
                _formSYRETIANews.webBrowser1.Visible = false;
                SetDateLabel(null);
            }
        }

        internal void ShowNewsMessagesInForm(List<Uri> newsList)
        {
            if (newsList != null)
            {
                _formSYRETIANews.buttonNext.Enabled = false;
                // The first page is the newest, so Next has nowhere to go, and Previous needs a
                // second page.
                _formSYRETIANews.buttonPrevious.Enabled = newsList.Count >= 2;
                if (newsList.Count == 0)
                {
                    SetDateLabel(null);
                    return;
                }

                _formSYRETIANews.webBrowser1.Navigate(newsList[0]);
                _formSYRETIANews.webBrowser1.Visible = true;
                _formSYRETIANews.webBrowser1.Focus();
                _formSYRETIANews.webBrowser1.Select();
                _formSYRETIANews.webBrowser1?.Document?.Body?.Focus();
                SetDateLabel(new FileInfo(newsList[0].LocalPath));
            }
            else
                SetDateLabel(null);
        }

        /// <summary>
        /// A null file means no news and hides the browser. The default page, matched by name
        /// without regard to case, gets a general title. Any other page shows the date parsed from
        /// its name, or an unknown-date text when that yields the year-1900 sentinel.
        /// </summary>
        private void SetDateLabel(FileInfo fileInfo)
        {
            var message = "";
            if (fileInfo == null)
            {
                _formSYRETIANews.webBrowser1.Visible = false;
                message = "Er is momenteel geen actueel nieuws beschikbaar!";
            }
            else if (fileInfo.Name.ToUpper().Equals("DEFAULTNEWSPAGE.HTML"))
            {
                _formSYRETIANews.webBrowser1.Visible = true;
                message = "SYRETIA Informatie Algemeen";
            }
            else
            {
                _formSYRETIANews.webBrowser1.Visible = true;
                var date = SubFunctions.ParseDateFromFileName(fileInfo.Name);
                if (date.Date.Equals(new DateTime(1900, 1, 1)))
                    message = "Publicatiedatum: niet bekend!";
                else
                    message = "Publicatiedatum: " + date.ToString("D");
            }

            _formSYRETIANews.labelNewsDate.Text = message;
        }

        /// <summary>
        /// Reads characters 0-1 as year, 2-3 as month and 4-5 as day, skips character 6, and
        /// returns character 7 as a one-digit version through dayVersion. A two-digit year gets
        /// 2000 added. A zero or non-numeric year, month or day gives the year-1900 sentinel. A
        /// name under eight characters or an impossible date such as month 13 throws and is caught,
        /// giving the sentinel with version 0.
        /// </summary>
        internal static DateTime TryParseDateFromFileName(string filename, out int dayVersion)
        {
            try
            {
                int.TryParse(filename.Substring(0, 2), out var year);
                int.TryParse(filename.Substring(2, 2), out var month);
                int.TryParse(filename.Substring(4, 2), out var day);
                int.TryParse(filename.Substring(7, 1), out var version);
                dayVersion = version;
                if (year == 0 || month == 0 || day == 0) return new DateTime(1900, 1, 1);
                if (year <= 99) year = 2000 + year;
                return new DateTime(year, month, day);
            }
            catch
            {
                dayVersion = 0;
                return new DateTime(1900, 1, 1);
            }
        }
    }
}
