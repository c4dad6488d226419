/*
 * Forwards open and close requests for the control center form to one UControlCenter instance,
 * which this object creates and keeps for its whole life.
 */
using UCtrlCenter;
using UCtrlCenter.SubForms;

namespace UpdateReflector.Commands
{
   internal class CmdControlCenter
   {
      public void CloseForm()
      {
         _ctrlCenter.CloseControlCenterForm();
      }

      public void OpenForm(ContentForm contentForm)
      {
         // ----------------------------
         // Open Controll Center
         // ----------------------------
         _ctrlCenter.OpenControlCenterForm(contentForm);
      }

      private readonly UControlCenter _ctrlCenter = new UControlCenter();
   }
}
