/*
 * Read-only, borderless text window. Its rich text box has built-in shortcuts turned off, so a key
 * handler supplies copy with Ctrl+C and select-all-plus-copy with Ctrl+A.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UControls.SubForms
{
    public class FormReadMe : Form
    {
        private IContainer components = null;
        internal RichTextBox rTextBoxReadMore;

        public FormReadMe()
        {
            this.InitializeComponent();
        }

        private void rTextBoxReadMore_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyData must equal the combination exactly, so Ctrl+Shift+C does not match.
            if (e.KeyData == (Keys.C | Keys.Control))
            {
                // Clears the clipboard before copying, so an empty selection leaves it empty.
                Clipboard.Clear();
                this.rTextBoxReadMore.Copy();
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.A | Keys.Control))
            {
                // Ctrl+A both selects all the text and copies it to the clipboard.
                Clipboard.Clear();
                this.rTextBoxReadMore.SelectAll();
                this.rTextBoxReadMore.Copy();
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rTextBoxReadMore = new RichTextBox();
            this.SuspendLayout();
            this.rTextBoxReadMore.AcceptsTab = true;
            this.rTextBoxReadMore.BackColor = Color.White;
            this.rTextBoxReadMore.BorderStyle = BorderStyle.None;
            this.rTextBoxReadMore.Dock = DockStyle.Fill;
            this.rTextBoxReadMore.ForeColor = Color.FromArgb(64, 64, 64);
            this.rTextBoxReadMore.HideSelection = false;
            this.rTextBoxReadMore.Location = new Point(25, 25);
            this.rTextBoxReadMore.MaxLength = 0;
            this.rTextBoxReadMore.Name = "rTextBoxReadMore";
            this.rTextBoxReadMore.ReadOnly = true;
            this.rTextBoxReadMore.ShortcutsEnabled = false;
            this.rTextBoxReadMore.Size = new Size(534, 311);
            this.rTextBoxReadMore.TabIndex = 7;
            this.rTextBoxReadMore.Text = "";
            this.rTextBoxReadMore.KeyUp += new KeyEventHandler(this.rTextBoxReadMore_KeyUp);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(584, 361);
            this.Controls.Add(this.rTextBoxReadMore);
            this.DoubleBuffered = true;
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(600, 400);
            this.Name = "FormReadMe";
            this.Padding = new Padding(25);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Read More";
            this.ResumeLayout(false);
        }
    }
}
