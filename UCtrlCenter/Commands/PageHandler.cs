/*
 * Keeps one page at a time in the Control Center's content panel: forms already there are closed
 * and disposed, then the form for the ContentForm value is added as a child control.
 */
using System.Linq;
using System.Windows.Forms;
using UCtrlCenter.SubForms;

namespace UCtrlCenter.Commands
{
    internal class PageHandler
    {
        /// <summary>
        /// Shows the page's form inside the Control Center's content panel, in place of the page
        /// shown before, which is closed.
        /// </summary>
        internal void ShowPage(FormCtrlCenter formCtrlCenter, ContentForm contentForm)
        {
            // ToList takes a copy first, since disposing a form removes it from
            // panelContent.Controls while the loop runs.
            foreach (var previousPage in formCtrlCenter.panelContent.Controls.OfType<Form>().ToList())
            {
                previousPage.Close();
                previousPage.Dispose();
            }

            var page = CreatePage(contentForm);
            // TopLevel must be false before the form is added to the panel, because a top-level
            // form cannot be a child control.
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            formCtrlCenter.panelContent.Controls.Add(page);
            formCtrlCenter.panelContent.Visible = true;
            page.Show();
        }

        private static Form CreatePage(ContentForm contentForm)
        {
            switch (contentForm)
            {
                case ContentForm.AdminSettings: return new FormAdminSettings();
                case ContentForm.Contact: return new FormContact();
                case ContentForm.SYRETIANews: return new FormSYRETIANews();
                case ContentForm.Products: return new FormProducts();
                default: return new FormUpdates();
            }
        }
    }
}
