/*
 * Holds the command objects for the tray form. Its one member, General, is a CmdGeneral built
 * around the form passed to the constructor.
 */
namespace ObmeVex.Commands
{
    internal class Commander
    {
        #region -- Fields, Properties and Variables -----------------------------------------------

        // All command classes used for this feature.
        internal readonly CmdGeneral General;

        #endregion

        #region -- Constructors -------------------------------------------------------------------

        public Commander(FormSystray formSystray)
        {
            General = new CmdGeneral(formSystray);
        }

        #endregion
    }
}
