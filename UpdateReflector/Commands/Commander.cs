/*
 * Groups one instance of each command class in fields, all created by the constructor. Callers
 * reach every command area through a single Commander object.
 */
namespace UpdateReflector.Commands
{
   internal class Commander
   {
      public Commander()
      {
         InitializeClass();
      }
      

      internal CmdAdvertise Advertise;
      internal CmdControlCenter ControlCenter;
      internal CmdGeneral General;
      internal CmdPopupMessenger PopupMessenger;
      internal CmdSettings Settings;
      internal CmdSysTray Tray;
      internal CmdUpdates Updates;
      internal CmdWebService WebService;
      
      /// <summary>
      /// Each Commander builds its own instances, and every field is set before the constructor
      /// returns.
      /// </summary>
      private void InitializeClass()
      {
         Advertise = new CmdAdvertise();
         ControlCenter = new CmdControlCenter();
         General = new CmdGeneral();
         PopupMessenger = new CmdPopupMessenger();
         Settings = new CmdSettings();
         Tray = new CmdSysTray();
         Updates = new CmdUpdates();
         WebService = new CmdWebService();
      }
   }
}
