using System;
using System.Diagnostics;
using UCtrlCenter.Commands;

namespace UCtrlCenter.Runtime
{
    internal static class SubFunctions
    {
        /// <summary>
        /// The yyMMdd date that a news file name starts with; 1900-01-01 when it has none.
        /// </summary>
        internal static DateTime ParseDateFromFileName(string fileName)
        {
            return CmdFormSYRETIANews.TryParseDateFromFileName(fileName, out _);
        }

        /// <summary>
        /// Opens a new mail to the address with the system's mail handler; when there is none,
        /// nothing opens.
        /// </summary>
        internal static void OpenNewEmail(string emailAddress)
        {
            try
            {
                Process.Start(new ProcessStartInfo("mailto:" + emailAddress) { UseShellExecute = true });
            }
            catch
            {
                // No mail handler on this system
            }
        }
    }
}
