/*
 * Runs a hidden carrier form whose tray icon and context menu make up the whole interface.
 * Construction sets the icon and text, clears read-only bits under the shared AlmeDex data folder
 * and checks for unseen news. Load hides the form and starts a 15-minute timer. Each tick repeats
 * the read-only pass, may show an advertisement and rechecks news. Menu clicks go to Director
 * actions, and the ones that open Control Center pages first reset the news alert.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObmeVex.Commands;
using ObmeVex.Properties;
using UCtrlCenter.SubForms;
using UpdateReflector;
using UShared.Runtime;

namespace ObmeVex
{
    public partial class FormSystray : Form
    {
        #region -- Variables and Properties ------------------------------------------------------

        /// <summary>
        /// A Windows Forms timer, so ticks run on the UI thread and can change the tray icon
        /// directly. It stays disabled until Load starts it.
        /// </summary>
        private readonly Timer _advertiseTimer = new Timer();

        // Contains all actions for this feature.
        private Commander _cmd;

        // Contains all actions for this feature.
        private readonly Director _execute = new Director();

        #endregion

        #region -- Methodes :  FormMethods --------------------------------------------------

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.ExStyle |= 0x80;
                return cp;
            }
        }

        #region -- Methodes :  InitializeForm() --------------------------------------------------

        public FormSystray()
        {
            InitializeComponent();

            InitializeForm();
        }

        /// <summary>
        /// The Commander must exist before the read-only pass and the news check use it. If no
        /// marker exists, the initial check creates one for the newest item, so both sides compare
        /// equal and no alert is shown.
        /// </summary>
        private void InitializeForm()
        {
            Text = "ICNTRAYNAVIGATOR";

            notifyIcon1.Text = $"SYRETIA Control Center v{new GeneralCommands().GetUpdaterCentralVersionNumber()}";

            notifyIcon1.BalloonTipText = notifyIcon1.Text;
            notifyIcon1.Icon = Resources.SYRETIA_Updater_Grey_16;

            _advertiseTimer.Tick += AdvertiseTimer_Tick;
            _advertiseTimer.Interval = 900000; //15 min.
            _advertiseTimer.Enabled = false;

            // Instanciate command classes.
            _cmd = new Commander(this);

            // Check if the folder exist.
            var tempPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AlmeDex\\");
            if (System.IO.Directory.Exists(tempPath))
            {
                _cmd.General.RemoveReadOnlyAttribute(tempPath);
            }

            // Do a silent check for new messages after entering.
            var initialMessage = _cmd.General.CheckForLatestNewsFileShowed(false);

            _cmd.General.ChangeTrayIconOnNewMessage(initialMessage);

            // Removes the lock file in the temp folder if it is present. A failed delete is not
            // caught and ends construction with an exception.
            var lockFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ICCLock.tmp");
            if (System.IO.File.Exists(lockFile))
            {
                System.IO.File.Delete(lockFile);
            }
        }

        #endregion

        #region -- Methodes :  Form() - Initialisation --------------------------------------------

        /// <summary>
        /// Both closing handlers clear the icon image, and the null check makes the later one do
        /// nothing.
        /// </summary>
        private void FormSystray_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (notifyIcon1.Icon != null)
            {
                notifyIcon1.Icon = null;
            }
        }

        private void FormSystray_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (notifyIcon1.Icon != null)
            {
                notifyIcon1.Icon = null;
            }
        }

        /// <summary>
        /// Shrinks the form to 10 by 10 at the screen corner and makes it fully transparent, then
        /// starts the timer. Its first tick comes 15 minutes after load.
        /// </summary>
        private void FormSystray_Load(object sender, EventArgs e)
        {
            Width = 10;
            Height = 10;
            Left = 0;
            Top = 0;
            Opacity = 0;

            _advertiseTimer.Enabled = true;
            _advertiseTimer.Start();
        }


        #endregion

        #region -- Methodes :  Form() - Process ---------------------------------------------------

        /// <summary>
        /// Right clicks are left to the NotifyIcon's own ContextMenuStrip handling. A left click
        /// calls NotifyIcon's non-public ShowContextMenu through reflection so it opens the same
        /// menu. If that method is not found, mi is null and the click does nothing.
        /// </summary>
        private void NotifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            var mi = typeof(NotifyIcon).GetMethod("ShowContextMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            mi?.Invoke(notifyIcon1, null);
        }

        private void ShowNoAdvertisementsMessage()
        {
            var captionText = $"SYRETIA Control Center v{new GeneralCommands().GetUpdaterCentralVersionNumber()}";
            var sb = new System.Text.StringBuilder();
            sb.Append("Er zijn momenteel geen actuele SYRETIA-advertenties beschikbaar!");

            MessageBox.Show(sb.ToString(),
                captionText,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// The news recheck runs whatever the advertisement setting is. Stopping the timer around
        /// the popup call means no tick is raised while it runs. Start afterwards begins a fresh
        /// 15-minute count.
        /// </summary>
        private void AdvertiseTimer_Tick(object sender, EventArgs e)
        {
            var tempPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AlmeDex\\");
            if (System.IO.Directory.Exists(tempPath))
            {
                _cmd.General.RemoveReadOnlyAttribute(tempPath);
            }

            if (!UserSettings.DontShowAdvertisements)
            {
                _advertiseTimer.Stop();
                _execute.Advertise_PopupSYRETIAAdvertise(true, true);
                _advertiseTimer.Start();
            }

            var latestMessage = _cmd.General.CheckForLatestNewsFileShowed(false);

            _cmd.General.ChangeTrayIconOnNewMessage(latestMessage);
        }

        #endregion

        #region -- Methodes :  ContextMenu() ------------------------------------------------------

        /// <summary>
        /// Routes clicks by the item's designer Name, and non-menu items such as separators return
        /// early. Each item that opens a Control Center page calls RestoreTrayIcon first, so the
        /// newest news item is marked seen and the alert cleared.
        /// </summary>
        private void TrayContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!(e.ClickedItem is ToolStripMenuItem menuItem))
            {
                return;
            }

            var senderName = menuItem.Name;
            switch (senderName)
            {
                case "cMnuSYRETIAWeb":
                    _execute.General_OpenSYRETIAUrl();
                    break;

                case "cMnuSYRETIAContact":
                    _cmd.General.RestoreTrayIcon();
                    _execute.ControlCenter_OpenForm((int)ContentForm.Contact);
                    break;

                case "cMnuNewsMessages":
                    _cmd.General.RestoreTrayIcon();
                    _execute.ControlCenter_OpenForm((int)ContentForm.SYRETIANews);
                    break;

                case "cMnuShowUpdates":
                    _cmd.General.RestoreTrayIcon();
                    _execute.ControlCenter_OpenForm((int)ContentForm.Updates);
                    break;

                case "cMnuProductDownloads":
                    _cmd.General.RestoreTrayIcon();
                    _execute.ControlCenter_OpenForm((int)ContentForm.Products);
                    break;

                case "cMnuUserSettings":
                    _execute.Settings_OpenUserSettingsForm();
                    break;

                case "cMnuShowAdvertise":
                    // A return of 0 from the popup call leads to the no-advertisements message.
                    if (_execute.Advertise_PopupSYRETIAAdvertise(false, false) == 0)
                    {
                        ShowNoAdvertisementsMessage();
                    }

                    break;

                case "cMnuQuitTray":
                    _execute.Systray_CloseApplication(this);
                    break;
            }
        }

        #endregion

        #endregion
    }
}
