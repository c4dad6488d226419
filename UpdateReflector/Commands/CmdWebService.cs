/*
 * Passes web service checks, page and file downloads, and workstation registration straight
 * through to one Downloader and one SQLCommands instance. Each call returns their result
 * unchanged.
 */
using UShared.Objects;
using UShared.Runtime;

namespace UpdateReflector.Commands
{
   internal class CmdWebService
   {
      internal bool CheckWebserviceOnlineStatus()
      {
         return _downloader.CheckWebserviceOnlineStatus();
      }

      internal bool DownloadSYRETIAAddressPage()
      {
         return _downloader.DownloadSYRETIAAddressPage();
      }

      internal bool DownloadSYRETIAContactPage()
      {
         return _downloader.DownloadSYRETIAContactPage();
      }

      internal bool DownloadSYRETIADefaultNewsMessage()
      {
         return _downloader.DownloadDefaultNewsMessage();
      }

      internal bool DownloadSYRETIAGroupInfoFile()
      {
         return _downloader.DownloadGroupInfoFile();
      }

      internal bool DownloadLatestAdvertisements()
      {
         return _downloader.DownloadLatestAdvertisements();
      }

      /// <summary>
      /// Maps to Downloader.DownloadLatest_Update_ApplicationInfo.
      /// </summary>
      internal bool DownloadLatestApplicationInfo()
      {
         return _downloader.DownloadLatest_Update_ApplicationInfo();
      }

      internal bool DownloadLatestNewsMessages()
      {
         return _downloader.DownloadLatestNewsMessages();
      }

      /// <summary>
      /// Unlike the other downloads, this one reports no result to the caller.
      /// </summary>
      internal void DownloadLatestUpdaterApp()
      {
         _downloader.DownloadLatestUpdaterApp();
      }

      /// <summary>
      /// All four values are forwarded unchanged; the returned bool comes from SQLCommands.
      /// </summary>
      internal bool SQL_RegisterWorkstationUniqueID(string uniqueId, string domain, string machineName,
         string realMainboardInfo)
      {
         return _sqlCommands.SQL_RegisterWorkstationUniqueID(uniqueId, domain, machineName, realMainboardInfo);
      }

      /// <summary>
      /// Both helpers are created once per CmdWebService and reused by every call.
      /// </summary>
      private readonly Downloader _downloader = new Downloader();
      private readonly SQLCommands _sqlCommands = new SQLCommands();
   }
}
