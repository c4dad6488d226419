/*
 * Holds one command object per menu and sub-form, so a form can reach all its commands through one
 * instance. Each sub-form command gets the passed form only when the form is of its type.
 */
using System.Windows.Forms;
using UCtrlCenter.SubForms;

namespace UCtrlCenter.Commands
{
    // ReSharper disable once InconsistentNaming
    internal class Commander
    {
        /// <summary>
        /// Read-only after construction. The command objects are created once and kept for the
        /// Commander's life.
        /// </summary>
        internal readonly CmdGeneral General;
        internal readonly CmdMainMenu Mainmenu;
        internal readonly CmdTopMenu MainTopmenu;

        internal readonly CmdFormAdmin SubAdmin;
        internal readonly CmdFormContact SubSYRETIAContact;
        internal readonly CmdFormSYRETIANews SubSYRETIANews;
        internal readonly CmdFormProducts SubProducts;
        internal readonly CmdFormUpdates SubUpdates;


        /// <summary>
        /// Each 'as' cast gives null unless baseForm is of that type, so only the command that
        /// matches the passed form holds a form. The menu commands use FormCtrlCenter the same way.
        /// </summary>
        internal Commander(Form baseForm)
        {
            Mainmenu = new CmdMainMenu(baseForm as FormCtrlCenter);
            MainTopmenu = new CmdTopMenu();
            General = new CmdGeneral();


            SubUpdates = new CmdFormUpdates(baseForm as FormUpdates);
            SubProducts = new CmdFormProducts(baseForm as FormProducts);
            SubAdmin = new CmdFormAdmin(baseForm as FormAdminSettings);
            SubSYRETIAContact = new CmdFormContact(baseForm as FormContact);
            SubSYRETIANews = new CmdFormSYRETIANews(baseForm as FormSYRETIANews);
        }
    }


}
