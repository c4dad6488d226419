/*
 * Shows a list of downloadable product packages and, when one is picked, its download controls.
 * The load path (on Load and on refresh) and the download-code button both fetch a package list on
 * a worker task, wait for it, and pass the task and the list to `_cmd.SubProducts`. The list stays
 * in `_packageCollection`, and the index returned for a clicked app icon selects from it. Download
 * start and stop events keep a count of running downloads and disable or re-enable the app list,
 * the refresh button and the main control-center form. Scrolling, resizing and centering are
 * delegated to `SubProducts`, and the splitter width is saved on closing and restored when the
 * form is shown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using UCtrlCenter.Commands;
using UCtrlCenter.Dialogs;

using UControls;

using UShared.Objects;
using UShared.Runtime;

namespace UCtrlCenter.SubForms
{
    public partial class FormProducts : Form
    {
        Commander _cmd;
        FormCtrlCenter _formControlCenter;
        /// <summary>
        /// Replaced by every fetch; `PictureBoxApp_MouseDown` indexes into it, so it must match the
        /// icons currently shown.
        /// </summary>
        System.Collections.Generic.List<FullPackageInfo> _packageCollection;

        readonly Image _backImg = Properties.Resources.updater_patroon_rechtsonder3;
        /// <summary>
        /// Trimmed and upper-cased once, so the comparison in `FormProducts_Load` ignores case and
        /// surrounding spaces.
        /// </summary>
        readonly string _userDomainName = Environment.UserDomainName.Trim().ToUpper();
        readonly string _userIdentity = System.Security.Principal.WindowsIdentity.GetCurrent().Name.Trim().ToUpper();
        /// <summary>
        /// Count of running downloads: with two parallel downloads, the first stop goes from 2 to 1
        /// and returns early, and only the second re-enables the UI.
        /// </summary>
        int DownloadCounter;

        public FormProducts()
        {
            // Before the designer code: its layout already raises the size handlers that use it.
            _cmd = new Commander(this);
            InitializeComponent();
            InitializeForm();
        }

        void InitializeForm()
        {
            // Wheel events are hooked on the form and both panels, so scrolling works wherever the
            // focus sits and always reaches `ScrollControlsFromMouse`.
            panelPackControls.MouseWheel += new MouseEventHandler(Form_MouseWheel);
            panelBase.MouseWheel += new MouseEventHandler(Form_MouseWheel);
            this.MouseWheel += new MouseEventHandler(Form_MouseWheel);
        }

        internal void PackageInfoControl_DownloadStarted(object sender, EventArgs e)
        {
            // Looked up among the open forms on each start and left null if none matches;
            // `DownloadStopped` reuses this stored reference.
            _formControlCenter = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x is FormCtrlCenter) as FormCtrlCenter;
            new CmdMainMenu(_formControlCenter).SetFormControlCenterEnableState(false);

            this.buttonRefreshList.Enabled = false;

            DownloadCounter++;
            if (DownloadCounter <= 0) return;

            this.flowLayoutPanelApps.Enabled = false;
            this.flowLayoutPanelApps.BackColor = Color.FromArgb(176, 176, 176);

            // The temp lock file marks that a download is running; `DownloadStopped` deletes it
            // when the count returns to zero.
            string tmpLock = Path.Combine(Path.GetTempPath(), "ICCLock.tmp");
            if (!File.Exists(tmpLock)) File.Create(tmpLock).Close();
        }

        internal void PackageInfoControl_DownloadStopped(object sender, EventArgs e)
        {
            DownloadCounter--;
            if (DownloadCounter > 0) return;
            DownloadCounter = 0;

            this.flowLayoutPanelApps.Enabled = true;
            this.flowLayoutPanelApps.BackColor = Color.FromArgb(227, 235, 242);
            new CmdMainMenu(_formControlCenter).SetFormControlCenterEnableState(true);

            this.buttonRefreshList.Enabled = true;

            string tmpLock = Path.Combine(Path.GetTempPath(), "ICCLock.tmp");
            if (File.Exists(tmpLock)) File.Delete(tmpLock);
        }

        internal void PictureBoxApp_MouseDown(object sender, MouseEventArgs e)
        {
            // `SubProducts` returns the clicked icon's index, or -1, in which case no download
            // controls are built.
            int index = _cmd.SubProducts.SetApplicationIcon_SelectedState(sender);
            if (index > -1) _cmd.SubProducts.CreateDownloadControls(_packageCollection[index]);
        }

        void ButtonRefreshList_Click(object sender, EventArgs e)
        {
            // Refresh reruns the whole load path, including the busy state and a new fetch.
            FormProducts_Load(sender, e);
        }

        void ButtonRestrictedDownLoad_Click(object sender, EventArgs e)
        {
            using var fdc = new FormDownloadCode();
            fdc.ShowDialog();

            string oneTimeDownloadCode = fdc.DownloadCode;
            // A null code stops here, before any busy state or fetch starts.
            if (oneTimeDownloadCode == null) return;

            _cmd.SubProducts.SetFormDownloadStart();

            Task t1 = Task.Factory.StartNew(() =>
            {
                Downloader dsInstall = new Downloader();
                _packageCollection = dsInstall.DownloadLatest_RestrictedPackage_ApplicationInfo(oneTimeDownloadCode);
            });

            // Blocks the UI thread until the fetch finishes. WaitAny does not rethrow: any exception
            // stays in the task, and SetFormDownloadResult receives that task.
            Task.WaitAny(t1);

            // `true` marks this result as coming from the download-code fetch, unlike the `false`
            // passed by the load path.
            _cmd.SubProducts.SetFormDownloadResult(t1, true, _packageCollection);
        }

        void FlowLayoutPanelApps_MouseMove(object sender, MouseEventArgs e)
        {
            // Focusing the list on hover lets it take wheel input; it is skipped when the list
            // already has focus.
            if (this.flowLayoutPanelApps.Focused) return;
            this.flowLayoutPanelApps.Focus();
            this.flowLayoutPanelApps.Select();
        }

        void Form_MouseWheel(object sender, MouseEventArgs e)
        {
            _cmd.SubProducts.ScrollControlsFromMouse(e);
        }

        void FormProducts_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The saved Panel1 width is what `FormProducts_Shown` later applies as
            // `SplitterDistance`.
            UserSettings.AppSplitterDistance = this.splitContainerBase.Panel1.Width;
        }

        void FormProducts_Load(object sender, EventArgs e)
        {
            _cmd.SubProducts.SetFormDownloadStart();

            Task t1 = Task.Factory.StartNew(() =>
            {
                Downloader dsInstall = new Downloader();

                // Both upper-cased checks must hold for the fetch to run with `true`; any other
                // user gets `false`.
                if (_userDomainName.Equals("ICNGROUP") && _userIdentity.Contains(@"ICNGROUP\"))
                    _packageCollection = dsInstall.DownloadLatest_InstallPackage_ApplicationInfo(true);
                else
                    _packageCollection = dsInstall.DownloadLatest_InstallPackage_ApplicationInfo(false);
            });

            Task.WaitAny(t1);

            _cmd.SubProducts.SetFormDownloadResult(t1, false, _packageCollection);
        }

        void FormProducts_Shown(object sender, EventArgs e)
        {
            int min = splitContainerBase.Panel1MinSize;

            // A stored width below the minimum is raised to it, so with the minimum of 60 a stored
            // 20 becomes 60.
            if (UserSettings.AppSplitterDistance < min) 
                UserSettings.AppSplitterDistance = min;    

            splitContainerBase.SplitterDistance = UserSettings.AppSplitterDistance;
        }

        void FormProducts_SizeChanged(object sender, EventArgs e)
        {
            _cmd.SubProducts.CenterInfoLabel();
            _cmd.SubProducts.InitScrollbarRightPanel();
        }

        void LabelInfo_Resize(object sender, EventArgs e)
        {
            // Toggling `AutoSize` forces the label to recompute its size before it is re-centered.
            LabelInfo.AutoSize = false;
            LabelInfo.AutoSize = true;

            _cmd.SubProducts.CenterInfoLabel();
        }

        void PanelBase_SizeChanged(object sender, EventArgs e)
        {
            _cmd.SubProducts.InitScrollbarRightPanel();
        }

        void VScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            _cmd.SubProducts.MoveControlPanel(vScrollBar1.Value);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Anchors the image to the bottom-right corner: with a 632x534 client area and a
            // 100x80 image, it is drawn at (532, 454).
            Rectangle rect = new Rectangle(this.ClientSize.Width - _backImg.Width, this.ClientSize.Height - _backImg.Height, _backImg.Width, _backImg.Height);
            e.Graphics.DrawImage(_backImg, rect);
        }
    }
}
