/*
 * Works out, once per process, the folders and the settings file the program uses. The static
 * constructor fills every field on first access to any of them. Most folders sit under the
 * application's base directory, the inspector folder is searched for above it, and the settings
 * file goes in the first known folder found under the user's local app data. The DirectoryInfo
 * objects only name paths; nothing here creates them on disk.
 */
using System;
using System.IO;
using System.Linq;

namespace UShared.Runtime
{
    public static class UPathInfo
    {
        public static DirectoryInfo AdvertisePath;
        public static DirectoryInfo ApplicationPath;
        public static DirectoryInfo DailyPath;
        public static DirectoryInfo DownloadPath;
        public static DirectoryInfo InspectorPath;
        public static DirectoryInfo LocalPath;
        public static DirectoryInfo ManifestPath;
        public static DirectoryInfo NewsPath;
        public static DirectoryInfo PackagesPath;
        public static DirectoryInfo ProfilePath;
        public static DirectoryInfo TempPath;
        public static FileInfo UserSetXMLFile;

        static UPathInfo()
        {
            InitializeClass();
        }

        #region Definition of static properties

        private static void InitializeClass()
        {
            AdvertisePath = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Advertises"));
            ApplicationPath = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            DownloadPath = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Downloads"));
            ManifestPath = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Manifest"));
            NewsPath = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NewsMessages"));
            ProfilePath = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Profiles"));
            PackagesPath = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Packages"));
            TempPath = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp"));
            DailyPath = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Daily"));
            LocalPath = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local"));

            var dirPath = ApplicationPath.FullName;

            // Climbs one parent at a time from the application folder, so the application folder's
            // own subfolders are never searched, and takes the first subfolder whose full
            // lowercased path contains both update and inspector. With a base of C:\A\B\, the loop
            // checks C:\A\ and then C:\, and stops at the drive root.
            do
            {
                dirPath = Path.GetFullPath(Path.Combine(dirPath, @"..\"));
                var result = Directory.GetDirectories(dirPath).ToList().FirstOrDefault(a => a.ToLower().Contains("update") && a.ToLower().Contains("inspector"));
                if (!string.IsNullOrEmpty(result))
                {
                    InspectorPath = new DirectoryInfo(result);
                    break;
                }
            } while (dirPath != ApplicationPath.Root.ToString());

            // When no such folder is found, a fixed folder under the common application data
            // folder is used; it may not exist yet.
            if (InspectorPath == null)
                InspectorPath = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\SYRETIAGroup\SYRETIAUpdater\Update Inspector");

            // This path is built from the user profile path rather than from
            // SpecialFolder.LocalApplicationData.
            string localAppData = Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile) + @"\Appdata\Local\";

            // Five folder spellings are tried in order, and the first one that exists fixes the
            // settings path, so an install that has two of them uses the earlier one.
            if (Directory.Exists(Path.Combine(localAppData, "SYRETIAGroup")))
            {
                UserSetXMLFile = new FileInfo(Path.Combine(localAppData, @"SYRETIAGroup\SYRETIA Control Center\") + "UserSettings.xml");
                return;
            }

            if (Directory.Exists(Path.Combine(localAppData, "SYRETIA Group")))
            {
                UserSetXMLFile = new FileInfo(Path.Combine(localAppData, @"SYRETIA Group\SYRETIA Control Center\") + "UserSettings.xml");
                return;
            }

            if (Directory.Exists(Path.Combine(localAppData, "SYRETIA_Group")))
            {
                UserSetXMLFile = new FileInfo(Path.Combine(localAppData, @"SYRETIA_Group\SYRETIA Control Center\") + "UserSettings.xml");
                return;
            }

            if (Directory.Exists(Path.Combine(localAppData, "SYRETIA Solutions bv")))
            {
                UserSetXMLFile = new FileInfo(Path.Combine(localAppData, @"SYRETIA Solutions bv\SYRETIA Control Center\") + "UserSettings.xml");
                return;
            }

            if (Directory.Exists(Path.Combine(localAppData, "SYRETIA_Solutions_bv")))
            {
                UserSetXMLFile = new FileInfo(Path.Combine(localAppData, @"SYRETIA_Solutions_bv\SYRETIA Control Center\") + "UserSettings.xml");
                return;
            }

            // When none of them exists, the path points to the second spelling; UserSettings
            // creates that folder on its first read.
            UserSetXMLFile = new FileInfo(Path.Combine(localAppData, @"SYRETIA Group\SYRETIA Control Center\") + "UserSettings.xml");
        }
        #endregion
    }
}
