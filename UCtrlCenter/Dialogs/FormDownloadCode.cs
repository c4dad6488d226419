using System;
using System.Windows.Forms;

namespace UCtrlCenter.Dialogs
{
    /// <summary>
    /// Asks for the one-time download code that opens restricted products.
    /// </summary>
    public partial class FormDownloadCode : Form
    {
        public FormDownloadCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The entered code after OK; null after cancel or when nothing was entered.
        /// </summary>
        public string DownloadCode { get; private set; }

        void ButtonOk_Click(object sender, EventArgs e)
        {
            var code = textBoxDownloadCode.Text.Trim();
            DownloadCode = code.Length > 0 ? code : null;
            DialogResult = DialogResult.OK;
        }

        void ButtonCancel_Click(object sender, EventArgs e)
        {
            DownloadCode = null;
            DialogResult = DialogResult.Cancel;
        }
    }
}
