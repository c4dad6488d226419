/*
 * Tests the Control Center window through two helpers. Open builds a FormCtrlCenter for a starting
 * page, shows it and pumps messages for half a second, and Page returns the single form hosted in
 * panelContent. One test walks the toolbar through its pages. The other saves an administrator
 * lock, reopens the window and checks which buttons and panels the lock disables, also after the
 * toolbar is switched off and on.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UCtrlCenter;
using UCtrlCenter.Commands;
using UCtrlCenter.SubForms;
using UShared.Objects;
using UShared.Runtime;
using Xunit;

namespace SYRETIA.Tests
{
    /// <summary>
    /// The Control Center window: its start, its pages and the workstation lock of its toolbar.
    /// </summary>
    public class ControlCenterTests
    {
        public ControlCenterTests()
        {
            Suite.Reset();
        }

        internal static FormCtrlCenter Open(ContentForm contentForm)
        {
            var form = new FormCtrlCenter(contentForm);
            form.Show();
            Suite.Pump(500);
            return form;
        }

        internal static Form Page(FormCtrlCenter form)
        {
            // Single throws unless exactly one page is hosted, so every check made through Page
            // also asserts that.
            return form.panelContent.Controls.OfType<Form>().Single();
        }

        [Fact]
        public void OpensOnTheUpdatesPageAndTheToolbarSwitchesPages()
        {
            var form = Open(ContentForm.Search);
            var closed = false;
            form.ControlCenterFormClosed += (sender, e) => closed = true;

            Assert.IsType<FormUpdates>(Page(form));
            Assert.Equal(Color(form.tsButtonUpdates), System.Drawing.Color.FromArgb(100, 140, 180));

            var updatesPage = Page(form);
            form.tsButtonContact.PerformClick();
            Assert.IsType<FormContact>(Page(form));
            // A toolbar switch disposes the previous page rather than only hiding it.
            Assert.True(updatesPage.IsDisposed);
            Assert.Equal(Color(form.tsButtonContact), System.Drawing.Color.FromArgb(100, 140, 180));

            form.tsButtonProducts.PerformClick();
            Assert.IsType<FormProducts>(Page(form));

            form.Close();
            Assert.True(closed);
        }

        private static System.Drawing.Color Color(ToolStripButton button)
        {
            // FromArgb(ToArgb()) keeps only the colour value, so Equal compares the components
            // even when BackColor carries a colour name.
            return System.Drawing.Color.FromArgb(button.BackColor.ToArgb());
        }

        /// <summary>
        /// The lock that the administrator page stored: locked pages are disabled and show their
        /// lock image; the others stay usable, also after a download locked the whole toolbar.
        /// </summary>
        [Fact]
        public void TheStoredWorkstationLockClosesItsPages()
        {
            var admin = new Administrator();
            admin.ConsoleSettings.CheckboxTab02 = true;
            Directory.CreateDirectory(UPathInfo.PackagesPath.FullName);
            // DialogAnswerer closes any message box shown by the save or by the opening, which
            // would otherwise block the test.
            using (new DialogAnswerer())
                new Commander(null).SubAdmin.AdminConsoleSettings_Save(admin);

            FormCtrlCenter form;
            using (new DialogAnswerer()) form = Open(ContentForm.Products);

            Assert.False(form.tsButtonProducts.Enabled);
            Assert.Equal(ToolStripItemDisplayStyle.ImageAndText, form.tsButtonProducts.DisplayStyle);
            Assert.True(form.labelInfoAdminLocked.Visible);
            Assert.False(form.panelContent.Visible);

            var menu = new CmdMainMenu(form);
            // Switching the toolbar off and on, as a download does, must apply the stored lock
            // again rather than enable every button.
            menu.SetFormControlCenterEnableState(false);
            menu.SetFormControlCenterEnableState(true);
            Assert.True(form.tsButtonUpdates.Enabled && form.tsButtonSYRETIANews.Enabled && form.tsButtonContact.Enabled);
            Assert.False(form.tsButtonProducts.Enabled);

            form.tsButtonUpdates.PerformClick();
            Assert.True(form.panelContent.Visible);
            Assert.False(form.labelInfoAdminLocked.Visible);
            form.Dispose();
        }
    }
}
