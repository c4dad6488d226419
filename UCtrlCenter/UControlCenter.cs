using System.Linq;
using System.Windows.Forms;
using UCtrlCenter.SubForms;

namespace UCtrlCenter
{
    /// <summary>
    /// Opens and closes the Control Center window for the programs that call the Director.
    /// </summary>
    public class UControlCenter
    {
        private FormCtrlCenter _formCtrlCenter;

        /// <summary>
        /// Brings the open Control Center to the front on the given page, or opens a new one.
        /// </summary>
        public void OpenControlCenterForm(ContentForm contentForm)
        {
            _formCtrlCenter = Application.OpenForms.OfType<FormCtrlCenter>().FirstOrDefault();
            if (_formCtrlCenter == null)
            {
                _formCtrlCenter = new FormCtrlCenter(contentForm);
                _formCtrlCenter.Show();
                return;
            }

            _formCtrlCenter.ShowContentPage(contentForm);
            if (_formCtrlCenter.WindowState == FormWindowState.Minimized)
                _formCtrlCenter.WindowState = FormWindowState.Normal;
            _formCtrlCenter.BringToFront();
            _formCtrlCenter.Activate();
        }

        public void CloseControlCenterForm()
        {
            _formCtrlCenter?.Close();
        }
    }
}
