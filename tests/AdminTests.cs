using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UCtrlCenter;
using UCtrlCenter.SubForms;
using UShared.Runtime;
using Xunit;

namespace SYRETIA.Tests
{
    /// <summary>
    /// The administrator page: the workstation lock, its login and its settings, against the
    /// stand-in's accounts.
    /// </summary>
    public class AdminTests : IDisposable
    {
        /// <summary>
        /// Collects the texts of the dialogs the page shows, which Said searches, and supplies
        /// FileName to the save and open dialogs.
        /// </summary>
        private readonly DialogAnswerer _dialogs = new DialogAnswerer();
        private readonly FormCtrlCenter _form;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a reset suite and a Control
        /// Center opened on the Search page.
        /// </summary>
        public AdminTests()
        {
            Suite.Reset();
            _form = ControlCenterTests.Open(ContentForm.Search);
        }

        public void Dispose()
        {
            _dialogs.Dispose();
        }

        /// <summary>
        /// Clicking the admin button shows the page again. Once an account is registered, the page
        /// opens on its login panel rather than its main panel.
        /// </summary>
        private FormAdminSettings AdminPage()
        {
            _form.tsButtonAdmin.PerformClick();
            return (FormAdminSettings)ControlCenterTests.Page(_form);
        }

        /// <summary>
        /// Password and verify are set separately so that a mismatch can be tested. The company id
        /// is always ACME, which SqVerifyLogin must also match.
        /// </summary>
        private static void Fill(FormAdminSettings page, string loginName, string password, string verify, string email)
        {
            page.textBoxLoginName.Text = loginName;
            page.textBoxCompanyID.Text = "ACME";
            page.textBoxPassword.Text = password;
            page.textBoxPasswordVerify.Text = verify;
            page.textBoxEmailAddress.Text = email;
        }

        /// <summary>
        /// Fills the login panel's own fields, whose names end in 2, and finds its login button by
        /// name among the panel's controls.
        /// </summary>
        private static void Login(FormAdminSettings page, string loginName, string password)
        {
            page.textBoxLoginName2.Text = loginName;
            page.textBoxCompanyID2.Text = "ACME";
            page.textBoxPassword2.Text = password;
            Suite.ControlsOf<Button>(page.panelLogin).Single(b => b.Name == "buttonLogin").PerformClick();
        }

        /// <summary>
        /// Pumps messages until a collected dialog text contains the fragment or the 5000 limit
        /// runs out, so a test can match part of a Dutch message.
        /// </summary>
        private bool Said(string text)
        {
            return Suite.Pump(() => _dialogs.Read().Any(m => m.Contains(text)), 5000);
        }

        [Fact]
        public void RegisterLockLoginApplyAndUnlock()
        {
            var page = AdminPage();
            Assert.True(page.panelMain.Visible);
            Fill(page, "beheer", "Geheim-1", "Geheim-1", "Beheer@Example.com");
            page.buttonLock.PerformClick();

            Assert.True(Directory.Exists(UPathInfo.PackagesPath.FullName));
            Assert.Single(Directory.GetFiles(Path.Combine(Suite.State.FullName, "Accounts"), "beheer%40example.com.txt"));

            page = AdminPage();
            Assert.True(page.panelLogin.Visible);
            Login(page, "beheer", "geheim-1");
            Assert.True(Said("niet correct"));
            Assert.False(page.panelMain.Visible);

            // SqVerifyLogin accepts a match on either the login name or the address, together with
            // the password and company id.
            Login(page, "beheer@example.com", "Geheim-1");
            Assert.True(page.panelMain.Visible);
            page.tabControl1.SelectedIndex = 1;
            // Checking this box and executing the settings disables the Products button at once.
            page.checkBoxTab02.Checked = true;
            page.buttonExecuteSettings.PerformClick();
            Assert.False(_form.tsButtonProducts.Enabled);

            // The lock holds after a restart of the Control Center.
            _form.Dispose();
            // The new Control Center must read the lock back from what was stored.
            var restarted = ControlCenterTests.Open(ContentForm.Search);
            Assert.False(restarted.tsButtonProducts.Enabled);
            Assert.True(restarted.tsButtonUpdates.Enabled);

            restarted.tsButtonAdmin.PerformClick();
            page = (FormAdminSettings)ControlCenterTests.Page(restarted);
            Login(page, "beheer", "Geheim-1");
            Assert.True(page.checkBoxTab02.Checked);
            page.tabControl1.SelectedIndex = 1;
            page.buttonUnlock.PerformClick();

            Assert.False(Directory.Exists(UPathInfo.PackagesPath.FullName));
            Assert.True(restarted.tsButtonProducts.Enabled);
            Assert.Equal(ToolStripItemDisplayStyle.Text, restarted.tsButtonProducts.DisplayStyle);
        }

        [Fact]
        public void AnEmailAddressRegisteredBeforeIsRefused()
        {
            var page = AdminPage();
            Fill(page, "beheer", "Geheim-1", "Geheim-1", "beheer@example.com");
            page.buttonLock.PerformClick();
            page.tabControl1.SelectedIndex = 1;
            page.buttonUnlock.PerformClick();
            page.tabControl1.SelectedIndex = 0;

            Fill(page, "tweede", "Geheim-2", "Geheim-2", "beheer@example.com");
            page.buttonLock.PerformClick();

            Assert.True(Said("reeds eerder ingevoerd"));
            Assert.False(Directory.Exists(UPathInfo.PackagesPath.FullName));
        }

        [Fact]
        public void IncompleteDetailsAreRefusedBeforeTheServerIsAsked()
        {
            var page = AdminPage();

            Fill(page, "", "Geheim-1", "Geheim-1", "beheer@example.com");
            page.buttonLock.PerformClick();
            Assert.True(Said("'Loginnaam' vereist"));

            Fill(page, "beheer", "Geheim-1", "Geheim-2", "beheer@example.com");
            page.buttonLock.PerformClick();
            Assert.True(Said("komen niet overeen"));

            Fill(page, "beheer", "Geheim-1", "Geheim-1", "");
            page.buttonLock.PerformClick();
            Assert.True(Said("'Emailadres' vereist"));

            // StateFolder creates Accounts on the first credentials call, so its absence shows
            // that none of the three refusals reached the server.
            Assert.False(Directory.Exists(Path.Combine(Suite.State.FullName, "Accounts")));
            Assert.False(Directory.Exists(UPathInfo.PackagesPath.FullName));
        }

        [Fact]
        public void ATemplateIsSavedAndLoadedBack()
        {
            var page = AdminPage();
            Fill(page, "beheer", "Geheim-1", "Geheim-1", "beheer@example.com");
            page.checkBoxTab03.Checked = true;
            _dialogs.FileName = Path.Combine(Suite.State.FullName, "beheer.icca");
            page.buttonSettingSave.PerformClick();
            Assert.True(File.Exists(_dialogs.FileName));

            // A fresh page shows empty fields, so the values checked next can only come from the
            // saved .icca file.
            page = AdminPage();
            Assert.Equal("", page.textBoxLoginName.Text);
            page.buttonSettingOpen.PerformClick();

            Assert.Equal("beheer", page.textBoxLoginName.Text);
            Assert.Equal("Geheim-1", page.textBoxPasswordVerify.Text);
            Assert.Equal("beheer@example.com", page.textBoxEmailAddress.Text);
            Assert.True(page.checkBoxTab03.Checked);
        }

        [Fact]
        public void TheForgottenAccountMailGoesToAKnownAddressOnly()
        {
            var page = AdminPage();
            Fill(page, "beheer", "Geheim-1", "Geheim-1", "beheer@example.com");
            page.buttonLock.PerformClick();

            page = AdminPage();
            Suite.ControlsOf<Button>(page.panelLogin).Single(b => b.Name == "buttonEmailOpen2").PerformClick();
            Assert.True(page.panelSendMail.Visible);
            Assert.False(page.buttonEmailSend.Enabled);

            page.textBoxEmailAddressSentTo.Text = "onbekend@example.com";
            page.buttonEmailSend.PerformClick();
            // SqSendMail finds no account for this address and writes no mail.
            Assert.Equal("SYRETIA Support - Geen accountgegevens bekend", page.labelHeadTitle05.Text);

            page.textBoxEmailAddressSentTo.Text = "beheer@example.com";
            page.buttonEmailSend.PerformClick();
            Assert.Equal("SYRETIA Support - Accountgegevens verzonden", page.labelHeadTitle05.Text);
            // Only the known address produced a mail, so Outbox holds exactly one .eml file. It
            // carries the stored account's login name.
            var mail = Directory.GetFiles(Path.Combine(Suite.State.FullName, "Outbox")).Single();
            Assert.Contains("Loginnaam: beheer", File.ReadAllText(mail));
        }
    }
}
