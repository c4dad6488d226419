/*
 * A WinForms user control that shows one downloadable file as a link, with its release date and
 * size, and runs the download with a progress bar, a cancel button and an open-folder button.
 * Setting the Web* properties stores the value and rewrites the matching label at once. Clicking
 * the link asks for a save path, starts a PackageDownloader and raises DownloadStarted.
 * Cancelling, finishing or failing raises DownloadStopped. Which of the cancel and open-folder
 * buttons is visible tells the rest of the control whether a download is running or has just
 * finished.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using UControls.Properties;
using UControls.Runtime;

namespace UControls
{
    public class PackageInfoControl : UserControl
    {
        /// <summary>
        /// Replaced by a new instance on every accepted link click; the cancel handler needs it to
        /// be set.
        /// </summary>
        private PackageDownloader _downloader;
        /// <summary>
        /// Save path picked in the dialog; the open-folder and partial-file cleanup code both use
        /// it.
        /// </summary>
        private string _localFileName;
        private int _progressPercentage;
        private string _webFilename = "Filename.exe";
        /// <summary>
        /// A size of 0 in _webSizeBytes shows the unknown-size text instead of a formatted size.
        /// </summary>
        private DateTime _webReleaseDate = DateTime.Now;
        private long _webSizeBytes;
        private Uri _webUrlLink;
        private IContainer components;

        internal Label labelProgress;
        internal Panel panelProgress;
        internal Label labelSizeKB;
        internal Label labelRelease;
        internal LinkLabel linkLabel1;
        internal Button buttonCancel;
        internal Button buttonOpenFolder;

        public PackageInfoControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it moves and hides controls that the
            // designer code creates.
            InitializeControl();
        }


        public int ProgressPercentage
        {
            get => _progressPercentage;
            // Clamps to 0..100 before redrawing; for example, 150 is stored as 100 and -5 as 0.
            set
            {
                _progressPercentage = value;
                if (_progressPercentage < 0)
                    _progressPercentage = 0;
                if (_progressPercentage > 100)
                    _progressPercentage = 100;

                ProgressStrip_Draw();
            }
        }

        public string WebFilename
        {
            get => _webFilename;
            // A null or empty name is replaced, so the link label never ends up without text.
            set
            {
                _webFilename = value;
                if (string.IsNullOrEmpty(_webFilename))
                    _webFilename = "Filename";

                SetFileName();
            }
        }

        public DateTime WebReleaseDate
        {
            get => _webReleaseDate;
            set
            {
                _webReleaseDate = value;
                SetReleaseDate();
            }
        }

        public long WebSizeBytes
        {
            get => _webSizeBytes;
            set
            {
                _webSizeBytes = value;
                SetSizeBytes();
            }
        }

        public Uri WebUrlLink
        {
            get => _webUrlLink;
            set
            {
                _webUrlLink = value;
                SetUrlLink();
            }
        }


        public event EventHandler DownloadStarted;
        public event EventHandler DownloadStopped;

        /// <summary>
        /// Overrides the designer size and positions. Both small buttons sit at the same spot, 20
        /// pixels left of the progress panel, so only one of them may be visible at a time.
        /// </summary>
        private void InitializeControl()
        {
            Size = new System.Drawing.Size(407, 42);
            BackColor = System.Drawing.Color.Transparent;
            Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            BorderStyle = BorderStyle.FixedSingle;

            linkLabel1.Location = new System.Drawing.Point(3, 5);
            labelRelease.Location = new System.Drawing.Point(3, 23);

            labelProgress.Width = 0;
            panelProgress.Location = new System.Drawing.Point(298, 21);
            panelProgress.Visible = false;

            buttonCancel.Location = new System.Drawing.Point(panelProgress.Left - 20, 21);
            buttonCancel.Visible = false;
            var tt1 = new ToolTip();
            tt1.SetToolTip(buttonCancel, "Download annuleren ...");

            buttonOpenFolder.Location = new System.Drawing.Point(panelProgress.Left - 20, 21);
            buttonOpenFolder.Visible = false;
            var tt2 = new ToolTip();
            tt2.SetToolTip(buttonOpenFolder, "Downloadfolder openen ...");

            // Positions the size label once, since the designer's text change happened before this
            // layout pass.
            labelRelease_TextChanged(labelRelease, null);
            Focus();
            Select();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Stops the transfer first, then resets the UI and raises DownloadStopped. The partial
            // file is deleted last so the downloader has a chance to release it.
            _downloader.CancelDownload();
            labelRelease.Text = @"Download Geannuleerd!";
            labelSizeKB.Text = string.Empty;
            buttonCancel.Visible = false;
            buttonOpenFolder.Visible = false;
            panelProgress.Visible = false;
            ProgressPercentage = 0;
            OnDownloadStopped();
            Application.DoEvents();
            DeletePartialLocalFile();

            Focus();
            Select();
        }

        private void buttonOpenFolder_Click(object sender, EventArgs e)
        {
            var pathFileExplorer = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "explorer.exe");
            // With /select, Explorer opens the folder with the saved file highlighted; the quotes
            // keep paths with spaces as one argument.
            var arguments = string.Format("/e, /select, \"{0}\"", _localFileName);
            Process.Start(new ProcessStartInfo
            {
                FileName = pathFileExplorer,
                Arguments = arguments
            });

            Focus();
            Select();
        }

        /// <summary>
        /// Runs on a separate thread after a 2-second wait, so the cancelled download can first let
        /// go of the file; any failure to delete is swallowed and the partial file stays. The file
        /// is the one of this download, whatever download starts during the wait.
        /// </summary>
        private void DeletePartialLocalFile()
        {
            var localFileName = _localFileName;
            // A new Thread is a foreground thread by default, so closing the application can wait
            // up to the 2 seconds for this one to end.
            new Thread(() =>
            {
                Thread.Sleep(2000);
                try
                {
                    if (File.Exists(localFileName))
                        File.Delete(localFileName);
                }
                catch
                {
                    // ignored
                }
            }).Start();
        }

        /// <summary>
        /// Handler for the downloader's DownloadFinished event. It swaps the cancel button for the
        /// open-folder button and leaves the progress panel showing.
        /// </summary>
        private void DownloadFinished(object sender, EventArgs e)
        {
            buttonCancel.Visible = false;
            buttonOpenFolder.Visible = true;
            labelRelease.Text = @"Download voltooid!";
            labelRelease.Refresh();
            labelSizeKB.Text = string.Empty;
            labelSizeKB.Refresh();
            OnDownloadStopped();
            Application.DoEvents();
        }


        /// <summary>
        /// Keeps the size label 22 pixels right of the release label's right edge; for example,
        /// Left 3 with width 108 puts it at x 133.
        /// </summary>
        private void labelRelease_TextChanged(object sender, EventArgs e)
        {
            labelSizeKB.Location = new System.Drawing.Point(labelRelease.Left + labelRelease.Width + 22, 23);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!(sender is LinkLabel linkLabel)) 
                return;

            // The link data is the Uri stored by SetUrlLink, turned into the download address with
            // ToString.
            var downloadFilename = linkLabel.Links[0].LinkData.ToString();

            // File lokale locatie
            using var saveDialog = new SaveFileDialog();
            saveDialog.FileName = linkLabel.Text;

            var dialogResult = saveDialog.ShowDialog(Parent);
            // A cancelled dialog raises DownloadStopped without a matching DownloadStarted.
            if (dialogResult.Equals(DialogResult.Cancel))
            {
                OnDownloadStopped();
                return;
            }

            OnDownloadStarted();

            _localFileName = saveDialog.FileName;

            // Only exceptions thrown while creating or starting the downloader land in this catch;
            // it rolls the UI back and removes any partial file.
            try
            {
                panelProgress.Visible = true;
                buttonCancel.Visible = true;
                buttonOpenFolder.Visible = false;

                _downloader = new PackageDownloader(this);
                _downloader.DownloadFinished += DownloadFinished;
                _downloader.DownloadFileAsync(downloadFilename, _localFileName);
            }
            catch
            {
                _downloader?.CancelDownload();
                labelProgress.Width = 0;
                labelRelease.Text = @"De download is mislukt!";
                buttonCancel.Visible = false;
                panelProgress.Visible = false;
                DeletePartialLocalFile();
                OnDownloadStopped();
            }

            Focus();
            Select();
        }

        private void linkLabel1_MouseMove(object sender, MouseEventArgs e)
        {
            // The info text is restored only while idle, so a running or just-finished download
            // keeps its status text when the mouse passes over the link.
            if (buttonOpenFolder.Visible || buttonCancel.Visible) 
                return;

            SetSizeBytes();
            SetReleaseDate();
            labelRelease_TextChanged(labelRelease, null);

            ProgressPercentage = 0;
            buttonCancel.Visible = false;
            buttonOpenFolder.Visible = false;
            panelProgress.Visible = false;
            Application.DoEvents();
        }

        private void OnDownloadStarted()
        {
            DownloadStarted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised on cancel, finish, failure and a cancelled save dialog.
        /// </summary>
        internal void OnDownloadStopped()
        {
            DownloadStopped?.Invoke(this, EventArgs.Empty);
        }

        private void ProgressStrip_Draw()
        {
            // Integer division: the designer width of 104 gives 1, so 50% draws 1*50+2 = 52
            // pixels. 0% draws nothing, and values below 20 draw the bar without a text.
            var colorWidth = panelProgress.Width / 100;
            labelProgress.Width = _progressPercentage == 0 ? _progressPercentage * colorWidth : (_progressPercentage * colorWidth) + 2;
            labelProgress.Text = _progressPercentage < 20 ? string.Empty : $@"{_progressPercentage}%";
            labelProgress.Invalidate();
        }

        private void SetFileName()
        {
            linkLabel1.Text = _webFilename;
        }

        private void SetReleaseDate()
        {
            // The fixed comparison date stands for an unknown release. Any other date is shown as
            // day-month-year in Dutch culture.
            labelRelease.Text =
                _webReleaseDate.Date == new DateTime(1900, 1, 1)
                    ? @"Release: Niet bekend"
                    : $@"Release: {_webReleaseDate.ToString("dd-MM-yyyy", new CultureInfo("nl-NL"))}";

            // The release text can change length, so the size label is moved again.
            labelRelease_TextChanged(labelRelease, null);
        }

        private void SetSizeBytes()
        {
            labelSizeKB.Text = _webSizeBytes == 0 ? @"Grootte: Niet bekend" : $@"Grootte: {SubFunctions.SizeSuffix(_webSizeBytes)}";
        }

        private void SetUrlLink()
        {
            // Writes into the link label's first link entry, which LinkClicked reads back.
            linkLabel1.Links[0].LinkData = _webUrlLink;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup that creates the child controls and wires their events.
        /// InitializeControl then overrides many of these sizes and positions.
        /// </summary>
        private void InitializeComponent()
        {
            panelProgress = new Panel();
            labelProgress = new Label();
            labelSizeKB = new Label();
            labelRelease = new Label();
            linkLabel1 = new LinkLabel();
            buttonOpenFolder = new Button();
            buttonCancel = new Button();
            panelProgress.SuspendLayout();
            SuspendLayout();
            // 
            // panelProgress
            // 
            panelProgress.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            panelProgress.BorderStyle = BorderStyle.FixedSingle;
            panelProgress.Controls.Add(labelProgress);
            panelProgress.Location = new System.Drawing.Point(316, 26);
            panelProgress.Name = "panelProgress";
            panelProgress.Size = new System.Drawing.Size(104, 17);
            panelProgress.TabIndex = 7;
            // 
            // labelProgress
            // 
            labelProgress.BackColor = System.Drawing.Color.SteelBlue;
            labelProgress.Dock = DockStyle.Left;
            labelProgress.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelProgress.ForeColor = System.Drawing.Color.White;
            labelProgress.Location = new System.Drawing.Point(0, 0);
            labelProgress.Name = "labelProgress";
            labelProgress.Size = new System.Drawing.Size(81, 15);
            labelProgress.TabIndex = 3;
            labelProgress.Text = "0%";
            labelProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSizeKB
            // 
            labelSizeKB.AutoSize = true;
            labelSizeKB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelSizeKB.Location = new System.Drawing.Point(133, 25);
            labelSizeKB.Name = "labelSizeKB";
            labelSizeKB.Size = new System.Drawing.Size(69, 13);
            labelSizeKB.TabIndex = 6;
            labelSizeKB.Text = "Grootte: 0KB";
            // 
            // labelRelease
            // 
            labelRelease.AutoSize = true;
            labelRelease.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelRelease.Location = new System.Drawing.Point(6, 25);
            labelRelease.Name = "labelRelease";
            labelRelease.Size = new System.Drawing.Size(108, 13);
            labelRelease.TabIndex = 5;
            labelRelease.Text = "Release: 15-05-2017";
            labelRelease.TextChanged += labelRelease_TextChanged;
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new System.Drawing.Point(6, 7);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(49, 13);
            linkLabel1.TabIndex = 4;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "Filename";
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            linkLabel1.MouseMove += linkLabel1_MouseMove;
            // 
            // buttonOpenFolder
            // 
            buttonOpenFolder.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            buttonOpenFolder.BackColor = System.Drawing.Color.White;
            buttonOpenFolder.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            buttonOpenFolder.FlatStyle = FlatStyle.Flat;
            buttonOpenFolder.Font = new System.Drawing.Font("Segoe UI", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            buttonOpenFolder.Image = Resources.Folder_11;
            buttonOpenFolder.Location = new System.Drawing.Point(274, 26);
            buttonOpenFolder.Margin = new Padding(0);
            buttonOpenFolder.Name = "buttonOpenFolder";
            buttonOpenFolder.Padding = new Padding(0, 0, 1, 1);
            buttonOpenFolder.Size = new System.Drawing.Size(17, 17);
            buttonOpenFolder.TabIndex = 9;
            buttonOpenFolder.UseMnemonic = false;
            buttonOpenFolder.UseVisualStyleBackColor = false;
            buttonOpenFolder.Click += buttonOpenFolder_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            buttonCancel.BackColor = System.Drawing.Color.Firebrick;
            buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.Maroon;
            buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            buttonCancel.FlatStyle = FlatStyle.Flat;
            buttonCancel.Font = new System.Drawing.Font("Segoe UI", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            buttonCancel.Image = Resources.Black_Cross_16;
            buttonCancel.Location = new System.Drawing.Point(296, 26);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Padding = new Padding(0, 0, 1, 1);
            buttonCancel.Size = new System.Drawing.Size(17, 17);
            buttonCancel.TabIndex = 8;
            buttonCancel.UseMnemonic = false;
            buttonCancel.UseVisualStyleBackColor = false;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // PackageInfoControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(buttonOpenFolder);
            Controls.Add(buttonCancel);
            Controls.Add(panelProgress);
            Controls.Add(labelSizeKB);
            Controls.Add(labelRelease);
            Controls.Add(linkLabel1);
            Name = "PackageInfoControl";
            Size = new System.Drawing.Size(428, 51);
            panelProgress.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
