using System;
using System.IO;

namespace SYRETIA.Runtime
{
    internal static class Logger
    {
        /// <summary>
        /// Write the informational text in logfile
        /// </summary>
        /// <param name="logText">The text to display within the log</param>
        internal static void WriteLog(string logText)
        {
            // Fixed target folder. If it cannot be written to, the catch below swallows the error
            // and nothing is logged.
            const string logdir = @"d:\";
            // One file per day, named LogData_ plus year_month_day, so every call on the same day
            // appends to the same file.
            var date = DateTime.Now.ToString("yyyy_MM_dd");
            var fileName = string.Format("{0}LogData_{1}.log", logdir, date);
            StreamWriter sw = null;
            try
            {
                if (!File.Exists(fileName))
                    File.Create(fileName).Close();

                using (sw = File.AppendText(fileName))
                {
                    // Text containing "<<<" is framed by line breaks. A lone "-" becomes a
                    // 100-dash rule, and a bare line break is written unchanged. Anything else
                    // gets a timestamp prefix.
                    if (logText.Contains("<<<"))
                        sw.Write("\r\n" + logText + "\r\n");
                    else if (logText == "-")
                        sw.Write(new string('-', 100) + "\r\n");
                    else if (logText == "\r\n")
                        sw.Write(logText);
                    else
                        sw.Write($"{DateTime.Now} \t- {logText}\r\n");

                    sw.Close();
                }
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
                // We are aware of this catch but it doesn't really matter.
                if (sw != null)
                    sw.Close();
            }
        }
    }
}
