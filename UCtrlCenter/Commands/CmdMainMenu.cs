/*
 * Drives the main menu of the control-center form. It highlights the toolbar button for the
 * current page, enables or disables the five menu buttons, and passes page changes on to a page
 * handler. It works on the form given to its constructor and reaches the buttons directly through
 * that form's fields, so those fields must exist and be set before any method here runs.
 */
using System.Drawing;
using System.Windows.Forms;
using UCtrlCenter.SubForms;

namespace UCtrlCenter.Commands
{
    internal class CmdMainMenu
    {
        private readonly FormCtrlCenter _controlCenterForm;
        /// <summary>
        /// Each instance creates and keeps its own handler, so every ShowPage call on this instance
        /// goes through the same one.
        /// </summary>
        private readonly PageHandler _pageHandler = new PageHandler();

        /// <summary>
        /// The form is stored without a null check, so a null form fails only when a method first
        /// uses it.
        /// </summary>
        public CmdMainMenu(FormCtrlCenter controlCenterForm)
        {
            _controlCenterForm = controlCenterForm;
        }

        /// <summary>
        /// All five buttons are reset before the chosen one is painted; the chosen button is
        /// usually one of the five, so reversing the order would undo its highlight. A null button
        /// throws only after the reset has already run.
        /// </summary>
        public void SetButtonColor(ToolStripButton selected)
        {
            var colorNotSelected = Color.Transparent;
            // Unselected button text uses the same blue as the selected background.
            var colorButtonDownNotSelected = Color.FromArgb(100, 140, 180);
            var colorSelected = Color.FromArgb(100, 140, 180);
            var colorTextSelected = Color.White;

            _controlCenterForm.tsButtonUpdates.BackColor = colorNotSelected;
            _controlCenterForm.tsButtonUpdates.ForeColor = colorButtonDownNotSelected;

            _controlCenterForm.tsButtonProducts.BackColor = colorNotSelected;
            _controlCenterForm.tsButtonProducts.ForeColor = colorButtonDownNotSelected;

            _controlCenterForm.tsButtonSYRETIANews.BackColor = colorNotSelected;
            _controlCenterForm.tsButtonSYRETIANews.ForeColor = colorButtonDownNotSelected;

            _controlCenterForm.tsButtonContact.BackColor = colorNotSelected;
            _controlCenterForm.tsButtonContact.ForeColor = colorButtonDownNotSelected;

            _controlCenterForm.tsButtonAdmin.BackColor = colorNotSelected;
            _controlCenterForm.tsButtonAdmin.ForeColor = colorButtonDownNotSelected;

            selected.BackColor = colorSelected;
            selected.ForeColor = colorTextSelected;
        }

        /// <summary>
        /// Example: state true enables text-styled buttons and the admin button, while state false
        /// disables all five whatever their style.
        /// </summary>
        public void SetFormControlCenterEnableState(bool state)
        {
            try
            {
                // A button is only enabled when it shows text and the state allows it, so
                // icon-only buttons stay disabled. The non-short-circuit & evaluates both sides.
                _controlCenterForm.tsButtonUpdates.Enabled = _controlCenterForm.tsButtonUpdates.DisplayStyle == ToolStripItemDisplayStyle.Text & state;
                _controlCenterForm.tsButtonProducts.Enabled = _controlCenterForm.tsButtonProducts.DisplayStyle == ToolStripItemDisplayStyle.Text & state;
                _controlCenterForm.tsButtonSYRETIANews.Enabled = _controlCenterForm.tsButtonSYRETIANews.DisplayStyle == ToolStripItemDisplayStyle.Text & state;
                _controlCenterForm.tsButtonContact.Enabled = _controlCenterForm.tsButtonContact.DisplayStyle == ToolStripItemDisplayStyle.Text & state;
                // The admin button ignores its display style and follows state only.
                _controlCenterForm.tsButtonAdmin.Enabled = state;
            }
            catch
            {
                // When setting the state fails, buttons fall back to enabled by display style,
                // regardless of the requested state.
                if (_controlCenterForm != null)
                {
                    _controlCenterForm.tsButtonUpdates.Enabled = _controlCenterForm.tsButtonUpdates.DisplayStyle == ToolStripItemDisplayStyle.Text;
                    _controlCenterForm.tsButtonProducts.Enabled = _controlCenterForm.tsButtonProducts.DisplayStyle == ToolStripItemDisplayStyle.Text;
                    _controlCenterForm.tsButtonSYRETIANews.Enabled = _controlCenterForm.tsButtonSYRETIANews.DisplayStyle == ToolStripItemDisplayStyle.Text;
                    _controlCenterForm.tsButtonContact.Enabled = _controlCenterForm.tsButtonContact.DisplayStyle == ToolStripItemDisplayStyle.Text;
                    _controlCenterForm.tsButtonAdmin.Enabled = true;
                }
            }
        }

        public void ShowPage(ContentForm contentForm)
        {
            // The admin-locked notice is hidden before every page change.
            _controlCenterForm.labelInfoAdminLocked.Visible = false;
            // The notice is hidden first, so any page that wants it shown must set it visible
            // after this call.
            _pageHandler.ShowPage(_controlCenterForm, contentForm);
        }
    }
}
