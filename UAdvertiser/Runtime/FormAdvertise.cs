using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using UAdvertiser.Objects;

namespace UAdvertiser.Runtime
{
    /// <summary>
    /// Popup in the corner of the screen that shows the adverts one after another: a click shows
    /// the next one and closes the popup after the last.
    /// </summary>
    internal class FormAdvertise : Form
    {
        private readonly List<AdvertInfo> _adverts;
        private readonly Timer _closeTimer = new Timer();
        private int _shownAdvert;
        private PictureBox pictureBoxAdvert;

        internal FormAdvertise(List<AdvertInfo> adverts, bool autoClose)
        {
            _adverts = adverts;
            InitializeComponent();

            ShowAdvert(0);

            // The popup that the tray's timer shows closes itself after 30 seconds.
            _closeTimer.Interval = 30000;
            _closeTimer.Tick += (sender, e) => Close();
            _closeTimer.Enabled = autoClose;
        }

        private void ShowAdvert(int index)
        {
            _shownAdvert = index;
            // Read into memory, so that the next download may replace the file while it shows.
            pictureBoxAdvert.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(_adverts[index].ImageFile.FullName)));
            ClientSize = new Size(Math.Max(pictureBoxAdvert.Image.Width, 120), Math.Max(pictureBoxAdvert.Image.Height, 60));

            var workingArea = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(workingArea.Right - Width - 10, workingArea.Bottom - Height - 10);
        }

        private void PictureBoxAdvert_Click(object sender, EventArgs e)
        {
            if (_shownAdvert + 1 < _adverts.Count)
                ShowAdvert(_shownAdvert + 1);
            else
                Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _closeTimer.Dispose();
                pictureBoxAdvert.Image?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBoxAdvert = new PictureBox();
            this.SuspendLayout();
            this.pictureBoxAdvert.Cursor = Cursors.Hand;
            this.pictureBoxAdvert.Dock = DockStyle.Fill;
            this.pictureBoxAdvert.Name = "pictureBoxAdvert";
            this.pictureBoxAdvert.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxAdvert.Click += new EventHandler(this.PictureBoxAdvert_Click);
            this.BackColor = Color.White;
            this.Controls.Add(this.pictureBoxAdvert);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormAdvertise";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "SYRETIA";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
