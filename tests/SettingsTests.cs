using System.IO;
using System.Linq;
using System.Windows.Forms;
using UShared.Runtime;
using USettings;
using Xunit;

namespace SYRETIA.Tests
{
    public class SettingsTests
    {
        public SettingsTests()
        {
            Suite.Reset();
        }

        /// <summary>
        /// The settings window stores each setting in the user settings file, where the next
        /// start of a program finds it; without a file the defaults apply.
        /// </summary>
        [Fact]
        public void SettingsSurviveARestart()
        {
            var first = new FormSettings();
            Assert.True(Box(first, "checkBoxRunStartup").Checked);
            Assert.True(Box(first, "checkBoxShowNewUpdMessages").Checked);
            Assert.False(Box(first, "checkBoxHideAdvertises").Checked);

            Box(first, "checkBoxHideInstalledUpdates").Checked = true;
            Box(first, "checkBoxRunStartup").Checked = false;
            first.Dispose();

            Assert.Contains("<HideInstalledUpdates>true</HideInstalledUpdates>", File.ReadAllText(UPathInfo.UserSetXMLFile.FullName));
            var second = new FormSettings();
            Assert.True(Box(second, "checkBoxHideInstalledUpdates").Checked);
            Assert.False(Box(second, "checkBoxRunStartup").Checked);
            second.Dispose();
        }

        private static CheckBox Box(Form form, string name)
        {
            return Suite.ControlsOf<CheckBox>(form).Single(c => c.Name == name);
        }
    }
}
