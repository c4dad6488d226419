using System;
using System.Collections.Generic;
using System.Windows.Forms;

using UCtrlCenter.Commands;

using UShared.Runtime;

namespace UCtrlCenter.SubForms
{
    public partial class FormSYRETIANews : Form
    {
        /// <summary>
        /// The Commander is bound to this form, so its SubSYRETIANews commands act on this form's
        /// controls.
        /// </summary>
        Commander _cmd;
        /// <summary>
        /// Filled on Load; the Next and Previous buttons step through this same list instead of
        /// reading the folder again.
        /// </summary>
        List<Uri> _newsList;

        public FormSYRETIANews()
        {
            InitializeComponent();
            _cmd = new Commander(this);
        }

        void FormSYRETIANews_Load(object sender, EventArgs e)
        {
            _newsList = _cmd.SubSYRETIANews.CollectNewsMessagesToShow(UPathInfo.NewsPath);
            _cmd.SubSYRETIANews.ShowNewsMessagesInForm(_newsList);
        }

        void ButtonNext_Click(object sender, EventArgs e)
        {
            _cmd.SubSYRETIANews.NavigateNewsMessage(_newsList, Navigate.Next);
        }

        void ButtonPrevious_Click(object sender, EventArgs e)
        {
            _cmd.SubSYRETIANews.NavigateNewsMessage(_newsList, Navigate.Previous);
        }
    }
}
