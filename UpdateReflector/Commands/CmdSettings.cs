/*
 * Opens and closes the update settings through one UpdateSettings instance that this object
 * creates and keeps.
 */
using System.Windows.Forms;

using USettings;

namespace UpdateReflector.Commands
{
   internal class CmdSettings
   {
      public void CloseSettingsForm()
      {
         _updSettings.CloseSettings();
      }

      public void OpenSettingsForm()
      {
         _updSettings.ShowSettings();
      }

      private readonly UpdateSettings _updSettings = new UpdateSettings();
   }
}
