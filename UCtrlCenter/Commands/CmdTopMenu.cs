/*
 * Opens the settings dialog modally over the main form, disposing it on close, and passes URLs on
 * to the shared opener.
 */
using System;
using USettings;
using UShared.Helpers;

namespace UCtrlCenter.Commands
{
    internal class CmdTopMenu
    {
        internal void OpenSettings(FormCtrlCenter formCtrlCenter)
        {
            using var dlg = new FormSettings(formCtrlCenter);
            dlg.ShowDialog();
        }

        internal void OpenUrl(Uri url)
        {
            SubFunctions.OpenUrl(url);
        }
    }
}
