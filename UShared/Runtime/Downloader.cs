/*
 * Fetches content and application metadata from a remote web service, stores it on the local disk,
 * and can drive a self-update of the updater application. Each download first calls
 * CheckWebserviceOnlineStatus, then takes a fresh GUID string, encrypts two resource values with
 * it and sends all three to a new service client, which is closed after the call and aborted if
 * anything throws. Byte results go through WriteByteArrayToFile, which keeps a .BAK copy until the
 * new file is on disk. Zipped adverts and news are then unpacked, and news pages are pruned to
 * those whose groups name a locally installed application. DownloadLatest_Update_ApplicationInfo
 * writes the per-application info files that DownloadLatestUpdaterApp later reads, and most
 * failures come back as false or null rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using UControls;
using UShared.Objects;
using UShared.Properties;
using UShared.Security;
using UShared.Update;

namespace UShared.Runtime
{
    public class Downloader
    {
        /// <summary>
        /// Holds the client of the most recent service call. Each call site assigns a new instance
        /// and closes it right after the request, and the catch blocks abort it on failure. Because
        /// it is a field, it is shared by all methods of one Downloader instance.
        /// </summary>
        private UComService.UComServiceClient _uComService;

        /// <summary>
        /// Set by DownloadLatest_Update_ApplicationInfo when a SoftwareID contains the updater ID.
        /// DownloadLatestUpdaterApp replaces it with an entry rooted at the running assembly's
        /// folder.
        /// </summary>
        private AppInfo _updaterAppInfo;

        /// <summary>
        /// Asks the service whether it is reachable. The result is false both when the service
        /// reports offline and when the call throws, so callers cannot tell these two cases apart.
        /// </summary>
        public bool CheckWebserviceOnlineStatus()
        {
            var onlineStatus = false;

            try
            {
                // A fresh GUID string per call is the value CRijndael encrypts with, and it is
                // passed to the service next to the two encrypted values.
                var aesIv = Guid.NewGuid().ToString();
                var sqlIdP1 = CRijndael.Encrypt(Resources.SQLService1, aesIv);
                var sqlIdP2 = CRijndael.Encrypt(Resources.SQLService2, aesIv);

                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                // Blocks on the task's Result, so a faulted task surfaces here as an exception and
                // ends up in the catch.
                onlineStatus = _uComService.OnlineStatusAsync(sqlIdP1, sqlIdP2, aesIv).Result;

                // The client is closed only on success. The catch aborts it instead, because a
                // faulted WCF client cannot be closed normally.
                _uComService.Close();
            }
            catch
            {
                if (_uComService != null)
                {
                    _uComService.Abort();
                }
            }

            return onlineStatus;
        }

        /// <summary>
        /// Saves the default news page as DefaultNewsPage.html in the profile folder. The result is
        /// false when the service is offline, sends nothing, or the file cannot be written.
        /// </summary>
        public bool DownloadDefaultNewsMessage()
        {
            try
            {
                // The status check opens and closes its own client, so a second client is created
                // below for the actual download.
                if(!CheckWebserviceOnlineStatus())
                {
                    return false;
                }

                var aesIv = Guid.NewGuid().ToString();
                var sqlIdP1 = CRijndael.Encrypt(Resources.SQLService1, aesIv);
                var sqlIdP2 = CRijndael.Encrypt(Resources.SQLService2, aesIv);

                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                // This call has no Async suffix, so its result is used directly as a byte array.
                var defaultMsgPage = _uComService.DownloadNewsDefaultMessage(sqlIdP1, sqlIdP2, aesIv);

                _uComService.Close();

                // Verify results
                if (defaultMsgPage == null || defaultMsgPage.Length == 0)
                {
                    // An empty or missing page leaves any existing file untouched.
                    return false;
                }

                // Write the default news page as html file at given location
                var pathName = UPathInfo.ProfilePath.FullName;
                var fileName = @"DefaultNewsPage.html";

                // Returns the write result. It is false when the file could not be replaced, in
                // which case the previous copy is put back from its .BAK file.
                return WriteByteArrayToFile(pathName, fileName, defaultMsgPage);
            }
            catch
            {
                // Without a client there is nothing to abort; either way the result is false.
                if (_uComService == null)
                {
                    return false;
                }

                _uComService.Abort();
                return false;
            }
        }

        /// <summary>
        /// Same flow as DownloadDefaultNewsMessage, but stores the distribution groups as
        /// DistributionGroups.xml in the profile folder.
        /// </summary>
        public bool DownloadGroupInfoFile()
        {
            try
            {
                if(!CheckWebserviceOnlineStatus())
                {
                    return false;
                }

                var aesIv = Guid.NewGuid().ToString();
                var sqlIdP1 = CRijndael.Encrypt(Resources.SQLService1, aesIv);
                var sqlIdP2 = CRijndael.Encrypt(Resources.SQLService2, aesIv);

                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                // .Result blocks until the task finishes, and an exception arrives wrapped and is
                // handled by the catch.
                var syretiaDistributionGroups = _uComService.DownloadLatestGroupInfoAsync(sqlIdP1, sqlIdP2, aesIv).Result;

                _uComService.Close();

                // Verify results
                if (syretiaDistributionGroups == null || syretiaDistributionGroups.Length == 0)
                {
                    return false;
                }

                // Write the distribution groups as xml file at given location
                var pathName = UPathInfo.ProfilePath.FullName;
                var fileName = @"DistributionGroups.xml";

                return WriteByteArrayToFile(pathName, fileName, syretiaDistributionGroups);
            }
            catch
            {
                if (_uComService == null)
                {
                    return false;
                }

                _uComService.Abort();
                return false;
            }
        }

        /// <summary>
        /// Same flow, saving the contact addresses as an XML file in the profile folder.
        /// </summary>
        public bool DownloadSYRETIAAddressPage()
        {
            try
            {
                if(!CheckWebserviceOnlineStatus())
                {
                    return false;
                }

                var aesIv = Guid.NewGuid().ToString();
                var sqlIdP1 = CRijndael.Encrypt(Resources.SQLService1, aesIv);
                var sqlIdP2 = CRijndael.Encrypt(Resources.SQLService2, aesIv);

                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                var syretiaContactAddresses = _uComService.DownloadSYRETIAAddressesAsync(sqlIdP1, sqlIdP2, aesIv).Result;
                _uComService.Close();

                // Verify results
                if (syretiaContactAddresses == null || syretiaContactAddresses.Length == 0)
                {
                    return false;
                }

                // Write the created list of syretia addresses as xml file at given location
                var pathName = UPathInfo.ProfilePath.FullName;
                var fileName = @"SYRETIAAddresses.xml";

                return WriteByteArrayToFile(pathName, fileName, syretiaContactAddresses);
            }
            catch
            {
                if (_uComService == null)
                {
                    return false;
                }

                _uComService.Abort();
                return false;
            }
        }

        /// <summary>
        /// Same flow for the contact page, saved as ContactPage.html in the profile folder.
        /// </summary>
        public bool DownloadSYRETIAContactPage()
        {
            try
            {
                if(!CheckWebserviceOnlineStatus())
                {
                    return false;
                }

                var aesIv = Guid.NewGuid().ToString();
                var sqlIdP1 = CRijndael.Encrypt(Resources.SQLService1, aesIv);
                var sqlIdP2 = CRijndael.Encrypt(Resources.SQLService2, aesIv);

                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                var syretiaContactPage = _uComService.DownloadSYRETIAContactPageAsync(sqlIdP1, sqlIdP2, aesIv).Result;
                _uComService.Close();

                // Verify results
                if (syretiaContactPage == null || syretiaContactPage.Length == 0)
                {
                    return false;
                }

                // Write the contact page as html file at given location
                var pathName = UPathInfo.ProfilePath.FullName;
                var fileName = @"ContactPage.html";

                return WriteByteArrayToFile(pathName, fileName, syretiaContactPage);
            }
            catch
            {
                if (_uComService == null)
                {
                    return false;
                }

                _uComService.Abort();
                return false;
            }
        }
        /// <summary>
        /// downloads the complete collection of install packages
        /// </summary>
        public List<FullPackageInfo> DownloadLatest_InstallPackage_ApplicationInfo(bool includeInternals)
        {
            // Every failure returns null: service offline, an empty reply, decryption or
            // deserialization errors, or an exception during the call. Callers must treat null as
            // having no list.
            try
            {
                if(!CheckWebserviceOnlineStatus())
                {
                    return null;
                }

                var aesIv = Guid.NewGuid().ToString();
                var sqlIdP1 = CRijndael.Encrypt(Resources.SQLService1, aesIv);
                var sqlIdP2 = CRijndael.Encrypt(Resources.SQLService2, aesIv);
                // The flag is sent as the encrypted text of bool.ToString, so "True" or "False",
                // encrypted with the same value as the IDs.
                var includeInstallPackages = CRijndael.Encrypt(includeInternals.ToString(), aesIv);

                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                // The reply is a JSON string encrypted with the same GUID string that was sent,
                // which is why it is decrypted with aesIv below.
                var jsonString = _uComService.DownloadFullPackagesListAsync(sqlIdP1, sqlIdP2, aesIv, includeInstallPackages).Result;
                _uComService.Close();

                // This inner try keeps processing errors apart from service errors. Processing
                // errors also return null but skip the Abort, because the client is already
                // closed.
                try
                {
                    if (string.IsNullOrEmpty(jsonString))
                    {
                        return null;
                    }

                    // Decrypt the returned application info
                    var jsonDecrypted = CRijndael.Decrypt(jsonString, aesIv);

                    // deserialize response
                    var jScript = new JavaScriptSerializer();
                    // JavaScriptSerializer maps the JSON array onto FullPackageInfo objects. Text
                    // that isn't valid JSON throws and is caught below, and a JSON null gives
                    // null, which is checked next.
                    var packageList = jScript.Deserialize<List<FullPackageInfo>>(jsonDecrypted);

                    if (packageList == null)
                    {
                        return null;
                    }

                    // Icons arrive as raw bytes and are turned into Images here. A single
                    // unreadable icon throws in ByteArrayToImage and discards the whole list
                    // through the inner catch.
                    foreach (var package in packageList)
                    {
                        package.AppImage = package.IconData != null ? ByteArrayToImage(package.IconData) : null;
                    }

                    return packageList;
                }
                catch
                {
                    return null;
                }
            }
            catch
            {
                if (_uComService == null)
                {
                    return null;
                }

                _uComService.Abort();
                return null;
            }
        }
        /// <summary>
        /// downloads the restricted packages for the given restricted code
        /// </summary>
        public List<FullPackageInfo> DownloadLatest_RestrictedPackage_ApplicationInfo(string restrictedCode)
        {
            // Same as the install package download, except that the request carries the restricted
            // code instead of the internals flag.
            try
            {
                if(!CheckWebserviceOnlineStatus())
                {
                    return null;
                }

                var aesIv = Guid.NewGuid().ToString();
                var sqlIdP1 = CRijndael.Encrypt(Resources.SQLService1, aesIv);
                var sqlIdP2 = CRijndael.Encrypt(Resources.SQLService2, aesIv);
                // The restricted code is encrypted with the same GUID string as the IDs before it
                // is sent.
                var sqlRestrictedCode = CRijndael.Encrypt(restrictedCode, aesIv);

                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                var jsonString = _uComService.DownloadRestrictedPackagesListAsync(sqlIdP1, sqlIdP2, aesIv, sqlRestrictedCode).Result;
                _uComService.Close();

                try
                {
                    if (string.IsNullOrEmpty(jsonString))
                    {
                        return null;
                    }

                    // Decrypt the returned application info
                    var jsonDecrypted = CRijndael.Decrypt(jsonString, aesIv);

                    // deserialize response
                    var jScript = new JavaScriptSerializer();
                    var packageList = jScript.Deserialize<List<FullPackageInfo>>(jsonDecrypted);

                    if (packageList == null)
                    {
                        return null;
                    }

                    // As with the install package list, a failing icon conversion makes the method
                    // return null instead of a partial list.
                    foreach (var package in packageList)
                    {
                        package.AppImage = package.IconData != null ? ByteArrayToImage(package.IconData) : null;
                    }

                    return packageList;
                }
                catch
                {
                    return null;
                }
            }
            catch
            {
                if (_uComService == null)
                {
                    return null;
                }

                _uComService.Abort();
                return null;
            }
        }

        /// <summary>
        /// Refreshes one info file per application from the inspector list, named after its
        /// SoftwareID with a .txt extension in the download folder. DownloadLatestUpdaterApp reads
        /// the updater's file from there.
        /// </summary>
        public bool DownloadLatest_Update_ApplicationInfo()
        {
            try
            {
                if(!CheckWebserviceOnlineStatus())
                {
                    return false;
                }

                // One GUID string and one pair of encrypted IDs serve every request in the loop
                // below.
                var aesIv = Guid.NewGuid().ToString();
                var sqlIdP1 = CRijndael.Encrypt(Resources.SQLService1, aesIv);
                var sqlIdP2 = CRijndael.Encrypt(Resources.SQLService2, aesIv);

                // Every old .txt file is deleted first, so an application whose download comes
                // back empty ends up with no info file rather than a stale one. Where(File.Exists)
                // skips names that vanished after the listing.
                foreach (
                    var file in
                        Directory.GetFiles(UPathInfo.DownloadPath.FullName, "*.txt").
                            Where(File.Exists))
                {
                    File.Delete(file);
                }

                // create SYRETIA application info file.
                var generalCommands = new GeneralCommands();
                var appInfoList = generalCommands.ReadInspectorApplicationList();

                // A new client is created for each application, because each one is closed right
                // after its request.
                foreach (var appInfo in appInfoList)
                {
                    _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                    var syretiaAppInfoFile = _uComService.DownloadLatestApplicationInfoAsync(sqlIdP1, sqlIdP2, aesIv, appInfo.SoftwareID).Result;
                    _uComService.Close();

                    // Verify results
                    if (syretiaAppInfoFile == null || syretiaAppInfoFile.Length == 0)
                    {
                        // An empty answer skips this application without failing the whole run.
                        continue;
                    }

                    // Write the application info as txt file at given location
                    var fileName = appInfo.SoftwareID + ".txt";
                    var pathName = UPathInfo.DownloadPath.FullName;

                    // For example, SoftwareID "APP1" gives APP1.txt, and any file of that name is
                    // removed before writing.
                    if (File.Exists(Path.Combine(pathName, fileName)))
                    {
                        File.Delete(Path.Combine(pathName, fileName));
                    }

                    // check whether it is the updater app
                    if (appInfo.SoftwareID.Contains("SYRETIA.UPDATER.APP"))
                    {
                        _updaterAppInfo = appInfo;
                    }

                    // The write result is ignored, so a failed write for one application still
                    // lets the method return true.
                    WriteByteArrayToFile(pathName, fileName, syretiaAppInfoFile);
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception, including one from the file listing or the inspector list, stops
                // the loop. Info files already written stay in place, and the result is false.
                if (_uComService == null)
                {
                    return false;
                }

                _uComService.Abort();
                return false;
            }
        }
        /// <summary>
        /// Retrieve latest advertisements from online server, write gzipped file to local system and unzip files
        /// </summary>
        /// <returns></returns>
        public bool DownloadLatestAdvertisements()
        {
            try
            {
                if(!CheckWebserviceOnlineStatus())
                {
                    return false;
                }

                var advPath = UPathInfo.AdvertisePath.FullName;

                var fileName = @"Adverts.zip";
                var aesIv = Guid.NewGuid().ToString();
                var sqlIdP1 = CRijndael.Encrypt(Resources.SQLService1, aesIv);
                var sqlIdP2 = CRijndael.Encrypt(Resources.SQLService2, aesIv);

                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                var zipFile = _uComService.DownloadAdvertisementsAsync(sqlIdP1, sqlIdP2, aesIv).Result;
                _uComService.Close();

                // Verify results
                if (zipFile == null || zipFile.Length == 0)
                {
                    // remove all files from local folder
                    RemoveAllFilesFromFolder(advPath);
                    // After an empty reply, the top-level files of the adverts folder, including
                    // the previous zip, have been deleted and the result is false.
                    return false;
                }

                // The && short-circuits, so unpacking runs only when the zip was written, and the
                // result is true only if both steps succeed.
                return WriteByteArrayToFile(advPath, fileName, zipFile) && UnpackLatestAdvertisements(advPath, fileName);
            }
            catch
            {
                if (_uComService == null)
                {
                    return false;
                }

                _uComService.Abort();
                return false;
            }
        }

        /// <summary>
        /// Downloads the news zip and unpacks it into the news folder. It then deletes every .html
        /// page, along with its .grp file, that is not tied to a locally installed application.
        /// </summary>
        public bool DownloadLatestNewsMessages()
        {
            try
            {
                if(!CheckWebserviceOnlineStatus())
                {
                    return false;
                }

                var newsPath = UPathInfo.NewsPath.FullName;

                var fileName = @"NewsMsg.zip";
                var aesIv = Guid.NewGuid().ToString();
                var sqlIdP1 = CRijndael.Encrypt(Resources.SQLService1, aesIv);
                var sqlIdP2 = CRijndael.Encrypt(Resources.SQLService2, aesIv);

                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                var zipFile = _uComService.DownloadNewsMessagesAsync(sqlIdP1, sqlIdP2, aesIv).Result;
                _uComService.Close();

                // Verify results
                if (zipFile == null || zipFile.Length == 0)
                {
                    // remove all files from local folder
                    RemoveAllFilesFromFolder(newsPath);
                    // As with adverts, an empty reply first clears the top-level files of the news
                    // folder.
                    return false;
                }

                // Write the received file.
                if (!WriteByteArrayToFile(newsPath, fileName, zipFile))
                {
                    return false;
                }

                // Unzip / decompress file
                if (!UnpackLatestNewsMessages(newsPath, fileName))
                {
                    return false;
                }

                // only url list remains with messages for all applications containing in local applications list
                // get news list
                var newsList = News_GetAllAvailableNewsMessages(UPathInfo.NewsPath);

                // get all local applications
                var localApps = new GeneralCommands().Get_All_WorkStationLocalApplications_AppCode();

                // filter urls that related to local applications not containing the app code
                var filteredUrls = News_FilterForLocalApplications(newsList, localApps);

                // delete the url files not relevant to local application
                foreach (var fileInfo in UPathInfo.NewsPath.GetFiles("*.html"))
                {
                    // The Uri is built from the full path in the same way as in
                    // News_FilterForLocalApplications, so the same path compares equal in
                    // Contains.
                    var url = new Uri(fileInfo.FullName);

                    // check if url is part of news folder
                    if (filteredUrls.Contains(url))
                    {
                        continue;
                    }

                    // This is reached for every page not in the filtered list. When the news list
                    // came back empty (no distribution groups, no .grp files, or a read error),
                    // that means every page in the folder. Replace swaps the extension in the full
                    // path, so C:\News\12.html becomes C:\News\12.grp.
                    var filePathToBeDeleted = fileInfo.FullName;
                    var grpPathToBeDeleted = fileInfo.FullName.Replace(".html", ".grp");

                    if (File.Exists(filePathToBeDeleted))
                    {
                        File.Delete(filePathToBeDeleted);
                    }

                    if (File.Exists(grpPathToBeDeleted))
                    {
                        File.Delete(grpPathToBeDeleted);
                    }
                }

                return true;
            }
            catch
            {
                if (_uComService == null)
                {
                    return false;
                }

                _uComService.Abort();
                return false;
            }
        }

        /// <summary>
        /// Uses the updater's info file written by DownloadLatest_Update_ApplicationInfo. If the
        /// control reports an update version and ManifestComparer says an update is needed, it
        /// downloads the package through an UpdateInfoControl and hands it to StagingAppUpdater.
        /// Nothing here catches exceptions.
        /// </summary>
        public void DownloadLatestUpdaterApp()
        {
            // The filter tests the full path, so the first .txt whose path contains the updater ID
            // is used. If there is none, the method returns without doing anything.
            var updaterFile = (from file in Directory.GetFiles(UPathInfo.DownloadPath.FullName, "*.txt").ToList()

                               // filter out only updater app info
                               where file.Contains("SYRETIA.UPDATER.APP")
                               select new FileInfo(file)).FirstOrDefault();

            if (updaterFile == null)
            {
                return;
            }

            // The control is created only to read the info file and run the download, and it is
            // disposed on both normal exits below.
            var uic = new UpdateInfoControl
            {
                LocalDownloadPath = UPathInfo.DownloadPath,
                InfoFilePath = updaterFile.FullName
            };

            // verify if there is update for this app
            if (string.IsNullOrEmpty(uic.UpdateVersion))
            {
                // An empty UpdateVersion ends the method here, and the control is released before
                // returning.
                uic.Dispose();
                return;
            }

            // create the current AppInfo
            _updaterAppInfo = new AppInfo {ApplicationRootPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)};
            // The application root is the folder of the running assembly, and the executable path
            // is built from it with a fixed file name. This replaces any value stored by
            // DownloadLatest_Update_ApplicationInfo.
            _updaterAppInfo.Executable = _updaterAppInfo.ApplicationRootPath + "\\ICNWUStarter.exe";
            _updaterAppInfo.SoftwareID = uic.SoftwareID;

            var manifestComparer = new ManifestComparer();
            // A null working directory skips the update entirely, but the control is still
            // disposed.
            var appWorkingDir = manifestComparer.VerifyExistenceOfAppWorkingDir(_updaterAppInfo);

            // if update is necessary start the download process
            if (appWorkingDir != null && manifestComparer.CheckIfUpdateNecessary(appWorkingDir.FullName, uic))
            {
                // start the update process
                uic.buttonUpdate.PerformClick();

                // wait until download is complete
                System.Threading.Thread.Sleep(10000);
                // Clicking the update button starts the download, whose state is read back through
                // ProgressPercentage. After a 10 second pause, the loop spins until the value is
                // negative or at least 100.
                while (uic.ProgressPercentage >= 0 && uic.ProgressPercentage < 100)
                {
                    if (uic.ProgressPercentage == -1 || uic.ProgressPercentage >= 100)
                    {
                        // exit loop when erroneous download progress
                        break;
                    }
                }

                // if download 100% complete start update process
                if (uic.ProgressPercentage.Equals(100))
                {
                    // Only a progress value of exactly 100 counts as a finished download. The
                    // package is then looked up in the download folder under the control's
                    // PackageName.
                    var currentPackage = new FileInfo(Path.Combine(UPathInfo.DownloadPath.FullName, uic.PackageName));

                    var appUpdater = new StagingAppUpdater(_updaterAppInfo, appWorkingDir, currentPackage);
                    // StartUpdateAsync is not awaited, so the control is disposed below while the
                    // update may still be running.
                    appUpdater.StartUpdateAsync();
                }
            }

            // Clean the updateinfocontrol instance
            uic.Dispose();
        }
        /// <summary>
        /// Filters all active news or messages with respect to the installed local applications. The news/messages
        /// left contain at least one of the installed local applications.
        /// </summary>
        /// <param name="newsList"></param>
        /// <param name="localApps"></param>
        /// <returns></returns>
        public List<Uri> News_FilterForLocalApplications(List<NewsMsgInfo> newsList, List<string> localApps)
        {
            // Keeps the input order. An empty news list, or one where IsContaining finds no local
            // application, yields an empty list.
            var restrictedNewsList = new List<NewsMsgInfo>();
            
            foreach (var newsMsgInfo in newsList)
            {
                if (newsMsgInfo.IsContaining(localApps))
                {
                    restrictedNewsList.Add(newsMsgInfo);
                }
            }

            // Only the page file paths leave this method, as Uris, so DownloadLatestNewsMessages
            // can compare them with the pages on disk.
            return restrictedNewsList.Select(newsMsgInfo => new Uri(newsMsgInfo.FileInfo.FullName)).ToList();
        }
        /// <summary>
        /// Haalt een lijst van de beschikbare berichten op
        /// </summary>
        /// <returns></returns>
        public List<NewsMsgInfo> News_GetAllAvailableNewsMessages(DirectoryInfo newsPath)
        {
            // All failures, including unreadable .grp files, produce an empty list rather than an
            // exception.
            try
            {
                // Haal eerst de device informatie op
                var groupInfo = new GeneralCommands().DistributionGroups_XmlReadFile();
                // Without distribution groups, no page can be linked to applications, so no pages
                // are returned at all.
                if (groupInfo.Count == 0)
                {
                    return new List<NewsMsgInfo>();
                }
                
                // Haal de beschikbare files op en selecteer alleen de html files
                var files = (from x in newsPath.GetFiles("*.html", SearchOption.TopDirectoryOnly)
                             // Sorteren op Naam
                             orderby x.Name descending
                             select x).ToList();
                if (files.Count <= 0)
                {
                    return new List<NewsMsgInfo>();
                }

                // Haal de lijst met beschikbare Informaties op en filter op basis van de groep waaraan het device is toegewezen
                var newsMsgInfo = new List<NewsMsgInfo>();
                foreach (var newsFile in files)
                {
                    // Pages without a matching .grp file are left out, which leads
                    // DownloadLatestNewsMessages to delete them.
                    if (File.Exists(newsFile.FullName.Replace(".html", ".grp")))
                    {
                        var groups = File.ReadAllText(newsFile.FullName.Replace(".html", ".grp"));
                        // The .grp content is a list of group IDs separated by semicolons or line
                        // breaks. For example, "3;7\r\n12" gives 3, 7 and 12, and empty pieces are
                        // dropped.
                        var grpTxt = groups.Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                        var newsMsgItem = new NewsMsgInfo();
                        newsMsgItem.FileInfo = newsFile; // url files (news/msg pages)

                        // Voeg de applicaties van de groepen toe
                        foreach (var txt in grpTxt)
                        {
                            int groupID;
                            // Pieces that are not integers are ignored, and so are IDs with no
                            // group in the group info.
                            if (!int.TryParse(txt, out groupID))
                            {
                                continue;
                            }

                            var group = groupInfo.FirstOrDefault(x => x.GroupID.Equals(groupID));
                            if (group != null)
                            {
                                // A page linked to several groups collects the applications of all
                                // of them.
                                newsMsgItem.Applications.AddRange(group.Applications);
                            }
                        }

                        // voeg toe
                        newsMsgInfo.Add(newsMsgItem);
                    }
                }


                // Ontdub lijsten
                foreach (var item in newsMsgInfo)
                {
                    // Removes the repeats that overlapping groups added to one page.
                    item.Applications = item.Applications.Distinct().ToList();
                }

                // Retourneer de lijst, gesorteerd op naam
                return newsMsgInfo.OrderByDescending(x => x.FileInfo.Name).ToList();
            }
            catch
            {
                // Retourneer een lege lijst
                return new List<NewsMsgInfo>();
            }
        }

        /// <summary>
        /// Invalid image bytes make Image.FromStream throw, and the callers rely on their own catch
        /// for that.
        /// </summary>
        private Image ByteArrayToImage(byte[] byteArrayIn)
        {
            using (var ms = new MemoryStream(byteArrayIn))
            {
                // A copy: an image read from a stream needs that stream for as long as it lives
                using (var image = Image.FromStream(ms)) return new Bitmap(image);
            }
        }

        /// <summary>
        /// Deletes only the files directly in the folder, not those in subfolders. The first
        /// failure stops the rest and is swallowed, so the caller gets no sign of it.
        /// </summary>
        private void RemoveAllFilesFromFolder(string folderName)
        {
            try
            {
                string[] files = Directory.GetFiles(folderName);
                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Lists the existing .png and .grp files under the adverts folder, subfolders included,
        /// before decompressing. The same list goes to RestoreOriginalFilesOnError if decompression
        /// throws, and the result tells the caller which path ran.
        /// </summary>
        private bool UnpackLatestAdvertisements(string advPath, string zipFilename)
        {
            var filenames = (from fName in Directory.EnumerateFiles(advPath, "*.*", SearchOption.AllDirectories)
                             where fName.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ||
                                   fName.EndsWith(".grp", StringComparison.OrdinalIgnoreCase)
                             select fName).ToList();
            var common = new GeneralCommands();

            try
            {
                common.DecompressFilesToDirectory(filenames, advPath, zipFilename);
                return true;
            }
            catch
            {
                // An exception from the restore call itself is not caught here and reaches the
                // caller's catch.
                common.RestoreOriginalFilesOnError(filenames, advPath, zipFilename);
                return false;
            }
        }

        /// <summary>
        /// Same as UnpackLatestAdvertisements, but for the .html pages and .grp group files of the
        /// news folder.
        /// </summary>
        private bool UnpackLatestNewsMessages(string newsPath, string zipFilename)
        {
            var filenames = (from fName in Directory.EnumerateFiles(newsPath, "*.*", SearchOption.AllDirectories)
                             where fName.EndsWith(".html", StringComparison.OrdinalIgnoreCase) ||
                                   fName.EndsWith(".grp", StringComparison.OrdinalIgnoreCase)
                             select fName).ToList();
            var common = new GeneralCommands();

            try
            {
                common.DecompressFilesToDirectory(filenames, newsPath, zipFilename);
                return true;
            }
            catch
            {
                common.RestoreOriginalFilesOnError(filenames, newsPath, zipFilename);
                return false;
            }
        }

        /// <summary>
        /// Write an array of bytes as a kind of file to the local file system
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="fileName"></param>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private bool WriteByteArrayToFile(string pathName, string fileName, byte[] bytes)
        {
            // A leftover backup is removed first so the move below has a free target, since
            // File.Move fails when the destination exists.
            if (File.Exists(Path.Combine(pathName, fileName + ".BAK")))
            {
                File.Delete(Path.Combine(pathName, fileName + ".BAK"));
            }

            // The current file becomes the backup; for example, ContactPage.html is renamed to
            // ContactPage.html.BAK.
            if (File.Exists(Path.Combine(pathName, fileName)))
            {
                File.Move(Path.Combine(pathName, fileName), Path.Combine(pathName, fileName + ".BAK"));
            }

            // Exceptions from the steps above are not caught here and go to the caller.
            try
            {
                File.WriteAllBytes(Path.Combine(pathName, fileName), bytes);
                // After a successful write, the backup is removed. File.Delete does nothing when
                // there was no previous file.
                File.Delete(Path.Combine(pathName, fileName + ".BAK"));
            }
            catch
            {
                // restore the backup file in case of error
                if (File.Exists(Path.Combine(pathName, fileName + ".BAK")))
                    File.Move(Path.Combine(pathName, fileName + ".BAK"), Path.Combine(pathName, fileName));
                // With no previous file there is nothing to restore, so only false is returned.
                return false;
            }

            return true;
        }
    }
}
