/*
 * Drives the products form from outside. SetFormDownloadStart puts the form in a waiting state,
 * and SetFormDownloadResult waits up to fifteen seconds for the download task before showing
 * either a message or one icon per package group. CreateDownloadControls fills the right panel
 * with one download control per file of a group. When that panel is taller than its visible area,
 * InitScrollbarRightPanel, MoveControlPanel and ScrollControlsFromMouse scroll it by changing its
 * Top. Each icon's Tag holds its index in the package list, and SetApplicationIcon_SelectedState
 * returns that index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using UControls;
using UCtrlCenter.Properties;
using UCtrlCenter.SubForms;
using UShared.Objects;
using Application = System.Windows.Forms.Application;
using Color = System.Drawing.Color;

namespace UCtrlCenter.Commands
{
    internal class CmdFormProducts
    {
        private FormProducts _productsSubForm;

        public CmdFormProducts(FormProducts formProducts)
        {
            InitializeForm(formProducts);
        }

        private void InitializeForm(FormProducts formProducts)
        {
            _productsSubForm = formProducts;
        }

        /// <summary>
        /// Centres the info label in panelBase and puts the wait picture 35 pixels above it. For
        /// example, a 400-pixel-high panel and a 20-pixel label give the label Top 190 and the
        /// picture Top 155.
        /// </summary>
        internal void CenterInfoLabel()
        {
            var height = _productsSubForm.panelBase.Height;
            int width = _productsSubForm.panelBase.Width;

            _productsSubForm.LabelInfo.Refresh();
            _productsSubForm.LabelInfo.Top = height / 2 - _productsSubForm.LabelInfo.Height / 2;
            _productsSubForm.LabelInfo.Left = width / 2 - _productsSubForm.LabelInfo.Width / 2;
            _productsSubForm.pictureBoxWait.Top = _productsSubForm.LabelInfo.Top - 35;
            _productsSubForm.pictureBoxWait.Left = width / 2 - _productsSubForm.pictureBoxWait.Width / 2;
        }

        /// <summary>
        /// Replaces the file panel's contents with one PackageInfoControl per file, stacked from
        /// the top and each wired to the form's download start and stop handlers. It then sizes the
        /// panel and resets the scrollbar.
        /// </summary>
        internal void CreateDownloadControls(FullPackageInfo package)
        {
            _productsSubForm.panelPackControls.Controls.Clear();
            _productsSubForm.labelPackageTitel.Text = package.Title;
            // Files are ordered by path, descending, then by DateModified, which is compared as
            // text.
            var sortedPackageCollection = package.Packages.OrderByDescending(o => o.Path).ThenByDescending(p => p.DateModified).ToList();
            var controlHeight = 0;
            var topPos = 0;
            foreach (var fileProperty in sortedPackageCollection)
            {
                // The server path is a Windows path (C:\SYRETIA FTP Pool\Packages\...), whatever this system's separator.
                var appFileName = fileProperty.Path.Split('\\').Last().Trim();
                // Swaps the server pool prefix for the web download base to build the download
                // link. A path without that prefix is passed to Uri unchanged.
                var downloadDirectory = new Uri(fileProperty.Path.Replace(@"C:\SYRETIA FTP Pool\Packages\", @"http://support.example/UCom/Packages/"));
                var packCntrl = new PackageInfoControl
                {
                    Width = _productsSubForm.panelPackControls.Width - 25,
                    Location = new Point(20, topPos),
                    BorderStyle = BorderStyle.None,
                    WebFilename = appFileName,
                    WebUrlLink = downloadDirectory
                };
                // The date must be day-month-year with a 24-hour time. Any other form gives the
                // year-1900 sentinel instead of failing.
                packCntrl.WebReleaseDate = DateTime.TryParseExact(fileProperty.DateModified, "dd-MM-yyyy HH:mm:ss", new CultureInfo("nl-NL"), DateTimeStyles.None, out var fileDate) ? fileDate : new DateTime(1900, 1, 1);
                // Size arrives with dots as thousands separators. For example, "1.048.576" becomes
                // 1048576 bytes, stored as 1024 after the division by 1024. An unparsable size
                // leaves 0.
                long.TryParse(fileProperty.Size.Replace(".", ""), out var size);
                packCntrl.WebSizeBytes = size / 1024;
                _productsSubForm.panelPackControls.Controls.Add(packCntrl);
                // Each control starts 3 pixels below the previous one.
                topPos += packCntrl.Height + 3;
                controlHeight = packCntrl.Height;
                packCntrl.DownloadStarted += _productsSubForm.PackageInfoControl_DownloadStarted;
                packCntrl.DownloadStopped += _productsSubForm.PackageInfoControl_DownloadStopped;
            }

            _productsSubForm.panelPackControls.Top = 0;
            // Height is the count times the last control's height plus the 3-pixel gap. For
            // example, 4 controls of 60 pixels give 252, which matches the stacking above when all
            // controls share one height.
            _productsSubForm.panelPackControls.Height = sortedPackageCollection.Count * (controlHeight + 3);
            _productsSubForm.panelPackControls.Visible = sortedPackageCollection.Count > 0;
            InitScrollbarRightPanel();
        }

        /// <summary>
        /// The scrollbar shows only when the file panel is taller than panelURL, and its Maximum is
        /// the overflow plus 10. For example, a 700-pixel panel in a 500-pixel panelURL gives
        /// Maximum 210, so scroll values map straight to the pixels MoveControlPanel moves.
        /// </summary>
        internal void InitScrollbarRightPanel()
        {
            _productsSubForm.vScrollBar1.Visible = _productsSubForm.panelPackControls.Height > _productsSubForm.panelURL.Height;
            if (!_productsSubForm.vScrollBar1.Visible) return;
            _productsSubForm.vScrollBar1.Maximum = _productsSubForm.panelPackControls.Height - _productsSubForm.panelURL.Height + 10;
            _productsSubForm.vScrollBar1.Minimum = 0;
        }

        internal void MoveControlPanel(int value)
        {
            // Scrolling moves the panel up by value pixels, and DoEvents lets pending window
            // messages such as repaints run at once.
            _productsSubForm.panelPackControls.Top = 0 - value;
            Application.DoEvents();
        }

        internal void ScrollControlsFromMouse(MouseEventArgs e)
        {
            if (!_productsSubForm.vScrollBar1.Visible) return;
            // A standard wheel notch has Delta 120, so each notch moves 15: a notch up lowers
            // Value by 15 and a notch down raises it. The clamping below is needed because setting
            // Value outside the scrollbar's range throws.
            var nrChanges = e.Delta * 15 / 120;
            var requested = _productsSubForm.vScrollBar1.Value - nrChanges;
            if (requested <= _productsSubForm.vScrollBar1.Minimum)
                requested = _productsSubForm.vScrollBar1.Minimum;
            if (requested >= _productsSubForm.vScrollBar1.Maximum)
                requested = _productsSubForm.vScrollBar1.Maximum;
            _productsSubForm.vScrollBar1.Value = requested;
        }

        /// <summary>
        /// Clears the highlight of every icon, then highlights the clicked one. It returns the int
        /// in the icon's Tag, or -1 when the sender is not a PictureBox or the Tag is not an int.
        /// </summary>
        internal int SetApplicationIcon_SelectedState(object sender)
        {
            if (!(sender is PictureBox applicationPictureBox)) return -1;

            foreach (var pbox in _productsSubForm.flowLayoutPanelApps.Controls.OfType<PictureBox>()) pbox.BackColor = Color.Transparent;
            _productsSubForm.flowLayoutPanelApps.Refresh();
            _productsSubForm.flowLayoutPanelApps.Focus();
            applicationPictureBox.BackColor = Color.FromArgb(149, 176, 204);

            try
            {
                return applicationPictureBox.Tag is int descNumber ? descNumber : -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Waits for whichever ends first, the download task or a 15-second delay. Task.WhenAny
        /// does not stop the task on timeout, and in that case the collection is not read.
        /// </summary>
        internal async void SetFormDownloadResult(Task task, bool isRestricted, List<FullPackageInfo> packageCollection)
        {
            var timeoutTask = Task.Delay(15000);
            var completedTask = await Task.WhenAny(task, timeoutTask);
            if (completedTask == task)
            {
                _productsSubForm.splitContainerBase.Visible = false;
                _productsSubForm.pictureBoxWait.Visible = false;
                // A null collection or a failed task means the download failed, unlike an empty
                // collection, which means no packages.
                if (packageCollection == null || task.IsFaulted) _productsSubForm.LabelInfo.Text = @"De SYRETIA applicatieserver is momenteel niet bereikbaar ...";
                else if (packageCollection.Count <= 0)
                {
                    var stBuilder = new StringBuilder();
                    // isRestricted marks a download-code query. An empty result for it gets a hint
                    // on returning to the main list instead of the general no-downloads text.
                    if (isRestricted)
                    {
                        stBuilder.AppendLine(@"Voor de door u opgegeven downloadcode is er");
                        stBuilder.AppendLine(@"helaas geen softwarepakket beschikbaar ...");
                        stBuilder.AppendLine();
                        stBuilder.AppendLine(@"Klik op 'Productlijst vernieuwen' om terug te keren naar de hoofdlijst.");
                        _productsSubForm.LabelInfo.Text = stBuilder.ToString();
                    }
                    else
                    {
                        stBuilder.AppendLine(@"Er zijn momenteel geen productdownloads beschikbaar ...");
                        _productsSubForm.LabelInfo.Text = stBuilder.ToString();
                    }
                }
                else if (packageCollection.Count > 0)
                {
                    CreateApplicationIcons(packageCollection);
                    // With a download code, the first icon is selected at once by calling the
                    // form's mouse-down handler directly, with null event arguments.
                    if (isRestricted && _productsSubForm.flowLayoutPanelApps.Controls.Count > 0)
                        _productsSubForm.PictureBoxApp_MouseDown(_productsSubForm.flowLayoutPanelApps.Controls[0], null);
                }
            }
            else
            {
                // On timeout the text is the same as for a failure, and the wait picture is hidden
                // by the shared steps below.
                _productsSubForm.LabelInfo.Text = @"De SYRETIA applicatieserver is momenteel niet bereikbaar ...";
                _productsSubForm.splitContainerBase.Visible = false;
            }

            // These steps run on every outcome and end the wait state that SetFormDownloadStart
            // set up.
            _productsSubForm.LabelInfo.Refresh();
            _productsSubForm.LabelInfo.Visible = true;
            _productsSubForm.pictureBoxWait.Visible = false;
            _productsSubForm.UseWaitCursor = false;
            _productsSubForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets wait cursors, shows the loading text and wait picture, and hides the split
        /// container, file panel and scrollbar until SetFormDownloadResult decides what to show.
        /// </summary>
        internal void SetFormDownloadStart()
        {
            _productsSubForm.UseWaitCursor = true;
            _productsSubForm.Cursor = Cursors.WaitCursor;
            _productsSubForm.LabelInfo.Text = @"Informatie ophalen van de SYRETIA applicatieserver ...";
            _productsSubForm.LabelInfo.Refresh();
            _productsSubForm.LabelInfo.Visible = true;
            _productsSubForm.pictureBoxWait.Visible = true;
            _productsSubForm.splitContainerBase.Dock = DockStyle.Fill;
            _productsSubForm.splitContainerBase.Visible = false;
            _productsSubForm.panelPackControls.Visible = false;
            _productsSubForm.panelPackControls.BackColor = Color.Transparent;
            _productsSubForm.vScrollBar1.Visible = false;
        }

        /// <summary>
        /// Rebuilds the left icon list with one 45-pixel PictureBox per package group. Each icon
        /// takes the group's index as Tag, a copy of its image, and a tooltip with its title and
        /// number of downloads.
        /// </summary>
        private void CreateApplicationIcons(List<FullPackageInfo> packageCollection)
        {
            // The icons and files of an earlier list go, with the icons' bitmap copies (and, below, their tooltips).
            foreach (var oldIcon in _productsSubForm.flowLayoutPanelApps.Controls.OfType<PictureBox>().ToList()) { oldIcon.Image?.Dispose(); oldIcon.Dispose(); }
            // Old file controls are disposed too, so the right panel stays empty until an icon is
            // chosen.
            foreach (var oldFile in _productsSubForm.panelPackControls.Controls.Cast<Control>().ToList()) oldFile.Dispose();
            _productsSubForm.flowLayoutPanelApps.Controls.Clear();
            _productsSubForm.panelPackControls.Controls.Clear();
            _productsSubForm.labelPackageTitel.Text = @"Selecteer in het paneel links de software die u wilt downloaden ...";
            for (var index = 0; index < packageCollection.Count; index++)
            {
                // Missing images and titles are filled in on the package objects themselves, so
                // the defaults stay in the list after this call.
                if (packageCollection[index].AppImage == null) packageCollection[index].AppImage = Resources.AppDefault_32;
                if (string.IsNullOrEmpty(packageCollection[index].Title)) packageCollection[index].Title = @"Geen info ...";
                // The Bitmap copy lets the icon's image be disposed on removal without touching
                // the package's own image.
                var appIcon = new PictureBox
                {
                    BorderStyle = BorderStyle.None,
                    BackColor = Color.Transparent,
                    Text = packageCollection[index].Title,
                    Tag = index,
                    Image = new Bitmap(packageCollection[index].AppImage),
                    SizeMode = PictureBoxSizeMode.CenterImage,
                    Height = 45,
                    Width = 45
                };
                var toolTip2 = new ToolTip
                {
                    IsBalloon = false,
                    ToolTipTitle = $@"Beschikbare downloads :  {packageCollection[index].Packages.Count}"
                };
                toolTip2.SetToolTip(appIcon, appIcon.Text);
                // Ties each tooltip's lifetime to its icon, so the disposal loop at the top of
                // this method frees the tooltips too.
                appIcon.Disposed += (sender, e) => toolTip2.Dispose();
                appIcon.MouseDown += _productsSubForm.PictureBoxApp_MouseDown;
                _productsSubForm.flowLayoutPanelApps.Controls.Add(appIcon);
            }

            _productsSubForm.splitContainerBase.Visible = true;
            // The left pane's minimum size is 75 when the icon list shows a vertical scrollbar,
            // otherwise 60.
            _productsSubForm.splitContainerBase.Panel1MinSize = _productsSubForm.flowLayoutPanelApps.VerticalScroll.Visible ? 75 : 60;
            _productsSubForm.flowLayoutPanelApps.Focus();
            _productsSubForm.flowLayoutPanelApps.Select();
        }
    }
}
