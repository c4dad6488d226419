/*
 * Shows a fixed-size tool window that stays on top and out of the taskbar, with a label filling it
 * that holds both the message and the click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UAdvertiser
{
    /// <summary>
    /// Small popup in the corner of the screen with a message; a click raises PopupClicked and
    /// closes it.
    /// </summary>
    public class FormPopupMsg : Form
    {
        private Label labelMessage;

        public event EventHandler PopupClicked;

        public FormPopupMsg(string message)
        {
            InitializeComponent();
            labelMessage.Text = message;

            var workingArea = Screen.PrimaryScreen.WorkingArea;
            // This runs after InitializeComponent because the outer Width and Height come from its
            // 300 by 90 client size, and it leaves a 10 pixel gap from the working area's corner.
            Location = new Point(workingArea.Right - Width - 10, workingArea.Bottom - Height - 10);
        }

        private void LabelMessage_Click(object sender, EventArgs e)
        {
            PopupClicked?.Invoke(this, EventArgs.Empty);
            Close();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.SuspendLayout();
            this.labelMessage.Cursor = Cursors.Hand;
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold);
            this.labelMessage.ForeColor = Color.FromArgb(100, 140, 180);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Padding = new Padding(10);
            this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.labelMessage.Click += new EventHandler(this.LabelMessage_Click);
            this.BackColor = Color.White;
            this.ClientSize = new Size(300, 90);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormPopupMsg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "SYRETIA Control Center";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
