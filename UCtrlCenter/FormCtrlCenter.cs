using System;
using System.Windows.Forms;

using UCtrlCenter.Commands;
using UCtrlCenter.SubForms;

namespace UCtrlCenter
{
    public partial class FormCtrlCenter : Form
    {
        Commander _cmd;
        readonly ContentForm _startPage;

        /// <summary>
        /// Raised when the window has closed.
        /// </summary>
        public event EventHandler ControlCenterFormClosed;

        public FormCtrlCenter(ContentForm contentForm)
        {
            InitializeComponent();
            _startPage = contentForm;
            _cmd = new Commander(this);
        }

        /// <summary>
        /// Shows a page asked for from outside the toolbar (the start, the tray); a page that the
        /// workstation lock closes shows the locked notice instead.
        /// </summary>
        internal void ShowContentPage(ContentForm contentForm)
        {
            // Search is the start that looks for updates: the updates page.
            ContentForm page = contentForm == ContentForm.Search ? ContentForm.Updates : contentForm;

            _cmd.Mainmenu.SetButtonColor(ToolbarButton(page));
            _cmd.Mainmenu.ShowPage(page);
            _cmd.SubAdmin.AdminSettings_DisableContentPanelFromTrayCall(page);
        }

        ToolStripButton ToolbarButton(ContentForm page)
        {
            switch (page)
            {
                case ContentForm.AdminSettings: return tsButtonAdmin;
                case ContentForm.Contact: return tsButtonContact;
                case ContentForm.SYRETIANews: return tsButtonSYRETIANews;
                case ContentForm.Products: return tsButtonProducts;
                default: return tsButtonUpdates;
            }
        }

        void FormCtrlCenter_Load(object sender, EventArgs e)
        {
            // The workstation lock that the administrator page stored (null when not locked).
            var admin = _cmd.SubAdmin.AdminConsoleSettings_Load();
            _cmd.SubAdmin.AdminSettings_HandleControlCenterMenuLocks(admin, this);

            ShowContentPage(_startPage);
        }

        void FormCtrlCenter_FormClosed(object sender, FormClosedEventArgs e)
        {
            ControlCenterFormClosed?.Invoke(this, EventArgs.Empty);
        }

        void ToolbarButton_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripButton button) || !(button.Tag is ContentForm page)) return;

            _cmd.Mainmenu.SetButtonColor(button);
            _cmd.Mainmenu.ShowPage(page);
        }

        void MenuItemSettings_Click(object sender, EventArgs e)
        {
            _cmd.MainTopmenu.OpenSettings(this);
        }

        void MenuItemWebsite_Click(object sender, EventArgs e)
        {
            // No addresses file yet (the service cycle downloads it): nothing to open.
            var addresses = _cmd.General.GetUrlAddresses();
            if (addresses?.SYRETIAHome != null) _cmd.MainTopmenu.OpenUrl(addresses.SYRETIAHome);
        }
    }
}
