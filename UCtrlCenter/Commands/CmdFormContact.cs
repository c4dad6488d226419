/*
 * Handles link clicks in the contact form's embedded browser. A web link is cancelled and opened
 * outside the browser. A navigation whose URL contains "mail" is cancelled and becomes a new email
 * to the text of the page element that has focus.
 */
using System;
using System.Windows.Forms;
using UCtrlCenter.SubForms;
using UShared.Helpers;

namespace UCtrlCenter.Commands
{
    internal class CmdFormContact
    {
        private readonly FormContact _formContact;

        internal CmdFormContact(FormContact formContact)
        {
            _formContact = formContact;
        }

        internal void HandleClickedLink(WebBrowserNavigatingEventArgs e)
        {
            if (e.Url.AbsoluteUri.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                e.Url.AbsoluteUri.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                e.Cancel = true;
                SubFunctions.OpenUrl(e.Url);
                return;
            }

            if (!e.Url.AbsoluteUri.Contains("mail")) return;
            if (_formContact.webBrowser1.Document == null) return;
            var htmlElement = _formContact.webBrowser1.Document.ActiveElement;
            if (htmlElement == null) return;
            var email = htmlElement.InnerText.Trim();
            if (string.IsNullOrEmpty(email)) return;

            // The navigation is cancelled even when the text fails the loose check below, which
            // only asks for an @ and a dot.
            e.Cancel = true;
            if (email.Contains("@") && email.Contains("."))
                Runtime.SubFunctions.OpenNewEmail(email);
        }
    }
}
