/*
 * Serves as the public entry point that forwards each request to a command object reached through
 * one Commander, adding user-setting checks where needed. Creating it starts background start-up
 * work without waiting for it: directory checks, then page downloads if the web service answers.
 * The Windows-service path runs a fuller sequence, including workstation registration and update
 * downloads, and then refreshes the tray area.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using SYRETIA.Update;
using UCtrlCenter.SubForms;
using UShared.Runtime;
using UpdateReflector.Commands;
using UpdateReflector.Runtime;

namespace UpdateReflector
{
    public class Director
    {
        /// <summary>
        /// Created once per Director; every forwarding method reaches its command objects through
        /// it.
        /// </summary>
        private readonly Commander _cmd = new Commander();

        public Director()
        {
            // The constructor returns before the background work completes. Only the application
            // registration runs on the calling thread before the first await.
            InitializeClassAsync();
        }

        /// <summary>
        /// Because this method is async void, callers get no task to wait on, so nothing signals
        /// when the start-up downloads have finished.
        /// </summary>
        private async void InitializeClassAsync()
        {
            Inspector.RegisterApplication();

            await Task.Run(() =>
            {
                _cmd.General.CheckDirectoryStructure();

                // Downloads run only when the online check succeeds, and their bool results are
                // ignored here.
                if (_cmd.WebService.CheckWebserviceOnlineStatus())
                {
                    _cmd.WebService.DownloadSYRETIAContactPage();
                    _cmd.WebService.DownloadSYRETIAAddressPage();
                    _cmd.WebService.DownloadSYRETIAGroupInfoFile();
                    _cmd.WebService.DownloadSYRETIADefaultNewsMessage();
                }
            });
        }

        public void Advertise_CloseSYRETIAAdvertise()
        {
            _cmd.Advertise.CloseSYRETIAAdvertisement();
        }

        public int Advertise_PopupSYRETIAAdvertise(bool performDayCheck, bool autoClose)
        {
            // Stays 0 when the user has turned advertisements off, so callers get the same value
            // as for an empty advert folder.
            int shownCount = 0;

            if (!UserSettings.DontShowAdvertisements)
                shownCount = _cmd.Advertise.PopupSYRETIAAdvertisement(UPathInfo.AdvertisePath, performDayCheck, autoClose);

            return shownCount;
        }

        public void ControlCenter_CloseForm()
        {
            _cmd.ControlCenter.CloseForm();
        }

        public void ControlCenter_OpenForm(int contentID)
        {
            ContentForm contentForm = ContentForm.Updates;

            // An ID with no matching ContentForm member, or any failure while checking it, opens
            // the Updates view.
            try
            {
                if (Enum.IsDefined(typeof(ContentForm), contentID))
                    contentForm = (ContentForm)contentID;
            }
            catch
            {
                contentForm = ContentForm.Updates;
            }

            _cmd.ControlCenter.OpenForm(contentForm);
        }

        public void ControlCenter_OpenForm()
        {
            _cmd.ControlCenter.OpenForm(ContentForm.Updates);
        }

        public void General_OpenSYRETIAUrl()
        {
            _cmd.General.OpenSYRETIAUrl();
        }

        public void Messenger_ShowPopupNewUpdateAvailable()
        {
            if (UserSettings.ShowNewUpdMessages)
                _cmd.PopupMessenger.ShowPopupNewUpdateAvailable();
        }

        public Guid RegisterICCUniqueWorkstationID(bool forceNew = false)
        {
            return _cmd.General.RegisterICCUniqueWorkstationID(forceNew);
        }

        public void Settings_CloseUserSettingsForm()
        {
            _cmd.Settings.CloseSettingsForm();
        }

        public void Settings_OpenUserSettingsForm()
        {
            _cmd.Settings.OpenSettingsForm();
        }

        public void Systray_CloseApplication(Form trayForm = null)
        {
            // Without a form the process-level close is used. Either way, leftover tray icons are
            // cleaned up afterwards.
            if (trayForm == null)
                _cmd.Tray.CloseTrayApplicationProcess();
            else
                _cmd.Tray.CloseTrayApplication(trayForm);

            _cmd.Tray.CleanupSystrayIcons();
        }

        public void Systray_LoadApplication(bool isWindowsServiceStart = false)
        {
            _cmd.Tray.LoadTrayApplication(isWindowsServiceStart);
        }

        public void Updates_InstallAllFromInspectorFolder()
        {
            _cmd.Updates.StartInstallation();
        }

        public bool Webservice_CheckOnline()
        {
            return _cmd.WebService.CheckWebserviceOnlineStatus();
        }

        public bool Webservice_UpdateLatestAdvertisements()
        {
            return _cmd.WebService.DownloadLatestAdvertisements();
        }

        public bool Webservice_UpdateLatestGroupInfoFile()
        {
            return _cmd.WebService.DownloadSYRETIAGroupInfoFile();
        }

        public bool Webservice_UpdateLatestSYRETIAAddressPage()
        {
            return _cmd.WebService.DownloadSYRETIAAddressPage();
        }

        public bool Webservice_UpdateLatestSYRETIAContactPage()
        {
            return _cmd.WebService.DownloadSYRETIAContactPage();
        }

        public bool Webservice_UpdateLatestSYRETIADefaultNewsMessage()
        {
            return _cmd.WebService.DownloadSYRETIADefaultNewsMessage();
        }

        public bool Webservice_UpdateLatestNewsMessages()
        {
            return _cmd.WebService.DownloadLatestNewsMessages();
        }

        public bool Webservice_UpdateLatestUpdateInfoFiles()
        {
            return _cmd.WebService.DownloadLatestApplicationInfo();
        }

        public async void Winservice_StartFullApplicationProcessAsync()
        {
            await Task.Run(() =>
            {
                // Folders are prepared even when the service is offline; everything after the
                // online check is skipped if the service does not answer.
                _cmd.General.CheckDirectoryStructure();

                if (!_cmd.WebService.CheckWebserviceOnlineStatus())
                    return;

                // Registration runs before the downloads, and its returned GUID is discarded.
                _cmd.General.RegisterICCUniqueWorkstationID(false);
                _cmd.WebService.DownloadSYRETIAContactPage();
                _cmd.WebService.DownloadSYRETIADefaultNewsMessage();
                _cmd.WebService.DownloadSYRETIAAddressPage();
                _cmd.WebService.DownloadSYRETIAGroupInfoFile();
                _cmd.WebService.DownloadLatestAdvertisements();
                _cmd.WebService.DownloadLatestNewsMessages();
                _cmd.WebService.DownloadLatestApplicationInfo();
                _cmd.WebService.DownloadLatestUpdaterApp();
            });

            // The return inside the lambda only leaves the task, so the tray area is refreshed
            // after the work even when the service was offline.
            new SysTrayHandler().RefreshTrayArea();
        }
    }
}
