using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using UCtrlCenter.Commands;

using UControls;

using UShared.Objects;

namespace UCtrlCenter.SubForms
{
    public partial class FormUpdates : Form
    {
        Commander _cmd;
        FormCtrlCenter _formControlCenter;
        /// <summary>
        /// Number of downloads still running. The main form stays disabled and the lock file stays
        /// in place until this returns to zero.
        /// </summary>
        int DownloadCounter;

        readonly string _tmpLock = Path.Combine(Path.GetTempPath(), "ICCLock.tmp");

        public FormUpdates()
        {
            // Before the designer code: its layout already raises PanelBase_SizeChanged.
            _cmd = new Commander(this);
            InitializeComponent();
            InitializeForm();
        }

        void InitializeForm()
        {
            panelUControls.MouseWheel += new MouseEventHandler(Form_MouseWheel);
            panelBase.MouseWheel += new MouseEventHandler(Form_MouseWheel);
            this.MouseWheel += new MouseEventHandler(Form_MouseWheel);
        }

        /// <summary>
        /// Lists one update control per visible registered application.
        /// </summary>
        void ShowUpdateControls()
        {
            // Hidden applications get no control. Hiding one rebuilds this list through
            // UpdateInfoControl_HideUpdateClicked.
            var applications = _cmd.General.ReadLocalInspectorApplicationList().Where(a => a.Visible).ToList();
            int addedControls = _cmd.SubUpdates.CreateUpdateControls(applications);

            this.pictureBoxWait.Visible = false;
            // The info label shows only when no control was added, and it is then centred.
            this.LabelInfo.Visible = addedControls == 0;
            if (addedControls == 0) _cmd.SubUpdates.CenterInfoLabel();
            _cmd.SubUpdates.InitScrollbar();
        }

        internal void UpdateInfoControl_DownloadStarted(object sender, EventArgs e)
        {
            // The toolbar and the service cycle wait (ICCLock.tmp) until the last download ends.
            _formControlCenter = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x is FormCtrlCenter) as FormCtrlCenter;
            // The form is kept in a field so that the completion handler re-enables the same form.
            new CmdMainMenu(_formControlCenter).SetFormControlCenterEnableState(false);

            DownloadCounter++;
            // Only the first of several parallel downloads creates the file; later starts find it
            // already there.
            if (!File.Exists(_tmpLock)) File.Create(_tmpLock).Close();
        }

        internal void UpdateInfoControl_DownloadCompleted(object sender, EventArgs e)
        {
            DownloadCounter--;
            // Other downloads are still running, so the form stays disabled and the lock file
            // stays.
            if (DownloadCounter > 0) return;
            // Clamps the counter, so an extra completion event cannot leave it negative for the
            // next download.
            DownloadCounter = 0;

            new CmdMainMenu(_formControlCenter).SetFormControlCenterEnableState(true);
            if (File.Exists(_tmpLock)) File.Delete(_tmpLock);
        }

        internal void UpdateInfoControl_HideUpdateClicked(object sender, EventArgs e)
        {
            if (!(sender is UpdateInfoControl updateControl)) return;

            // Records the hide choice for this executable and software ID, then rebuilds the list
            // so that its control disappears.
            _cmd.General.UpdateLocalInspectorApplicationList(new AppInfo { Executable = updateControl.ExecutableFullPath, SoftwareID = updateControl.SoftwareID });
            ShowUpdateControls();
        }

        internal void PanelBase_SizeChanged(object sender, EventArgs e)
        {
            _cmd.SubUpdates.CenterInfoLabel();
            _cmd.SubUpdates.InitScrollbar();
        }

        void Form_MouseWheel(object sender, MouseEventArgs e)
        {
            _cmd.SubUpdates.ScrollControlsFromMouse(e);
        }

        void FormUpdates_Load(object sender, EventArgs e)
        {
            ShowUpdateControls();
        }

        void PanelUControls_MouseEnter(object sender, EventArgs e)
        {
            _cmd.SubUpdates.ActivateFormForScroll();
        }

        void VScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            _cmd.SubUpdates.MoveControlPanel(vScrollBar1.Value);
        }
    }
}
