using System;
using System.IO;
using System.Windows.Forms;

using UCtrlCenter.Commands;

using UShared.Runtime;

namespace UCtrlCenter.SubForms
{
    public partial class FormContact : Form
    {
        Commander _cmd;

        public FormContact()
        {
            InitializeComponent();
            _cmd = new Commander(this);
        }

        void FormContact_Load(object sender, EventArgs e)
        {
            // The contact page that the service cycle downloads into Profiles.
            var contactPage = Path.Combine(UPathInfo.ProfilePath.FullName, "ContactPage.html");
            if (File.Exists(contactPage)) webBrowser1.Navigate(new Uri(contactPage));
        }

        void WebBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            _cmd.SubSYRETIAContact.HandleClickedLink(e);
        }
    }
}
