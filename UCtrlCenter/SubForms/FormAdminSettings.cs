/*
 * Admin settings window whose button handlers each forward to the SubAdmin object of a Commander
 * built around this form. On load, it passes the open control-center form, if there is one, into
 * login setup. Stored settings reach the settings tab only after login verification returns true.
 * Lock creation runs only when saving credentials returns true.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using UCtrlCenter.Commands;

namespace UCtrlCenter.SubForms
{
    public partial class FormAdminSettings : Form
    {
        Commander _cmd;

        public FormAdminSettings()
        {
            InitializeComponent();
            // Built after InitializeComponent, so the form's controls already exist when the
            // Commander receives this form.
            _cmd = new Commander(this);
        }

        void FormAdminSettings_Load(object sender, EventArgs e)
        {
            // FirstOrDefault yields null when no FormCtrlCenter is open, and that null is passed
            // on unchanged.
            var formControlCenter = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x is FormCtrlCenter) as FormCtrlCenter;
            _cmd.SubAdmin.InitializeLoginForm(formControlCenter);
        }

        void ButtonLock_Click(object sender, EventArgs e)
        {
            if (_cmd.SubAdmin.Credentials_SQLSaveCredentials())
                _cmd.SubAdmin.FileSystem_LockFolder_Create();
        }

        void ButtonLogin_Click(object sender, EventArgs e)
        {
            if (!_cmd.SubAdmin.Credentials_SQLVerifyLogin()) return;

            _cmd.SubAdmin.Switch_LoginPanels_On_Login();
            // The panels switch first; then the loaded settings feed straight into the tab fill.
            _cmd.SubAdmin.AdminSettings_FillTabPageSettings(_cmd.SubAdmin.AdminConsoleSettings_Load());
        }

        void ButtonExecuteSettings_Click(object sender, EventArgs e)
        {
            // The menu-lock handler runs first, and its return value is what gets saved.
            _cmd.SubAdmin.AdminConsoleSettings_Save(_cmd.SubAdmin.AdminSettings_HandleControlCenterMenuLocks());
        }

        void ButtonUnlock_Click(object sender, EventArgs e)
        {
            _cmd.SubAdmin.FileSystem_LockFolder_Remove();
        }

        void ButtonSettingOpen_Click(object sender, EventArgs e)
        {
            _cmd.SubAdmin.Credentials_Template_Load();
        }

        void ButtonSettingSave_Click(object sender, EventArgs e)
        {
            _cmd.SubAdmin.Credentials_Template_Save();
        }

        void ButtonEmailOpen_Click(object sender, EventArgs e)
        {
            _cmd.SubAdmin.Switch_EmailPanel(true);
        }

        void ButtonEmailSend_Click(object sender, EventArgs e)
        {
            _cmd.SubAdmin.Credentials_SQLSendForgottenEmail();
        }

        void ButtonEmailCancel_Click(object sender, EventArgs e)
        {
            _cmd.SubAdmin.Switch_EmailPanel(false);
        }

        void TextBoxEmailAddressSentTo_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty, so Send stays disabled until a non-blank
            // character is present.
            buttonEmailSend.Enabled = textBoxEmailAddressSentTo.Text.Trim().Length > 0;
        }
    }
}
