using System;
using System.Diagnostics;

namespace UShared.Helpers
{
    public static class SubFunctions
    {
        /// <summary>
        /// Opens the address with the system's handler; when there is none, nothing opens.
        /// </summary>
        public static void OpenUrl(Uri url)
        {
            try
            {
                Process.Start(new ProcessStartInfo(url.AbsoluteUri) { UseShellExecute = true });
            }
            catch
            {
                // No handler for web addresses on this system
            }
        }
    }
}
