// Part of the stand-in for the vendor's UCom server (see Program.cs and the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using UShared.Objects;
using UShared.Security;
using UShared.UComService;

namespace UComStandIn
{
    /// <summary>
    /// The UCom service operations, written from the client's side of each call: every call
    /// decrypts the service account with the connectorId and refuses (false, null, 0) any other
    /// account than the one the stand-in was started with.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class UComStandInService : IUComService
    {
        // The product files as the client expects their server path.
        private const string PackagePool = @"C:\SYRETIA FTP Pool\Packages\";

        private readonly DirectoryInfo _data;
        private readonly DirectoryInfo _state;
        private readonly string _user;
        private readonly string _password;

        public UComStandInService(DirectoryInfo data, DirectoryInfo state, string user, string password)
        {
            _data = data;
            _state = state;
            _user = user;
            _password = password;
        }

        public bool OnlineStatus(string user, string password, string connectorId)
        {
            return IsServiceAccount(user, password, connectorId);
        }

        public byte[] DownloadSYRETIAAddresses(string user, string password, string connectorId)
        {
            return DataFile(user, password, connectorId, "SYRETIAAddresses.xml");
        }

        public byte[] DownloadSYRETIAContactPage(string user, string password, string connectorId)
        {
            return DataFile(user, password, connectorId, "ContactPage.html");
        }

        public byte[] DownloadLatestGroupInfo(string user, string password, string connectorId)
        {
            return DataFile(user, password, connectorId, "DistributionGroups.xml");
        }

        public byte[] DownloadNewsDefaultMessage(string user, string password, string connectorId)
        {
            return DataFile(user, password, connectorId, "DefaultNewsPage.html");
        }

        /// <summary>
        /// The client sends the software id as it is, not encrypted.
        /// </summary>
        public byte[] DownloadLatestApplicationInfo(string user, string password, string connectorId, string data)
        {
            if (string.IsNullOrEmpty(data)) return null;
            return DataFile(user, password, connectorId, Path.Combine("Info", Path.GetFileName(data) + ".txt"));
        }

        public byte[] DownloadNewsMessages(string user, string password, string connectorId)
        {
            return IsServiceAccount(user, password, connectorId) ? ZipFolder("News", ".html") : null;
        }

        public byte[] DownloadAdvertisements(string user, string password, string connectorId)
        {
            return IsServiceAccount(user, password, connectorId) ? ZipFolder("Adverts", ".png") : null;
        }

        /// <summary>
        /// All products; the internal ones only when the decrypted flag is True.
        /// </summary>
        public string DownloadFullPackagesList(string user, string password, string connectorId, string data)
        {
            if (!IsServiceAccount(user, password, connectorId)) return null;

            var includeInternals = Decrypt(data, connectorId).Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);
            var products = Catalogue().Elements("Product").Where(p => includeInternals || (bool?)p.Attribute("Internal") != true);
            return PackageList(products, connectorId);
        }

        /// <summary>
        /// The products that the decrypted download code opens; none for an unknown code.
        /// </summary>
        public string DownloadRestrictedPackagesList(string user, string password, string connectorId, string data)
        {
            if (!IsServiceAccount(user, password, connectorId)) return null;

            var code = Decrypt(data, connectorId);
            var opened = Catalogue().Elements("DownloadCode").Where(c => (string)c.Attribute("Code") == code)
                .SelectMany(c => ((string)c.Attribute("Products")).Split(';')).ToList();
            return PackageList(Catalogue().Elements("Product").Where(p => opened.Contains((string)p.Attribute("Code"))), connectorId);
        }

        /// <summary>
        /// data: unique id, domain, machine name, workstation info.
        /// </summary>
        public bool ICC_RegisterWorkstationID(string user, string password, string connectorId, string[] data)
        {
            if (!IsServiceAccount(user, password, connectorId) || data == null || data.Length != 4) return false;

            var values = data.Select(d => Decrypt(d, connectorId)).ToArray();
            if (!Guid.TryParse(values[0], out var workstationId)) return false;

            File.WriteAllLines(Path.Combine(StateFolder("Workstations"), workstationId + ".txt"), values);
            return true;
        }

        /// <summary>
        /// data: user id, login name, password, company id, email address, locked. 1 when stored,
        /// 2 when the email address is already registered.
        /// </summary>
        public int SqUploadCredentials(string user, string password, string connectorId, string[] data)
        {
            if (!IsServiceAccount(user, password, connectorId) || data == null || data.Length != 6) return 0;

            var account = data.Select(d => Decrypt(d, connectorId)).ToArray();
            if (account[4].Length == 0) return 0;

            var accountFile = AccountFile(account[4]);
            if (File.Exists(accountFile)) return 2;

            File.WriteAllLines(accountFile, account);
            return 1;
        }

        /// <summary>
        /// True for a stored account whose login name or email address, password and company id
        /// match.
        /// </summary>
        public bool SqVerifyLogin(string user, string password, string connectorId, string[] data)
        {
            if (!IsServiceAccount(user, password, connectorId) || data == null || data.Length != 6) return false;

            var login = data.Select(d => Decrypt(d, connectorId)).ToArray();
            return Accounts().Any(a => (a[1] == login[1] || a[4] == login[4]) && a[2] == login[2] && a[3] == login[3]);
        }

        /// <summary>
        /// True when an account has the email address; the mail with its account details is
        /// written into the state folder's Outbox.
        /// </summary>
        public bool SqSendMail(string user, string password, string connectorId, string[] data)
        {
            if (!IsServiceAccount(user, password, connectorId) || data == null || data.Length != 6) return false;

            var emailAddress = Decrypt(data[4], connectorId);
            var account = Accounts().FirstOrDefault(a => a[4] == emailAddress);
            if (account == null) return false;

            var mail = new[]
            {
                "To: " + emailAddress,
                "Subject: SYRETIA Control Center - Accountgegevens",
                "",
                "Loginnaam: " + account[1],
                "Bedrijfs-ID: " + account[3],
                "Wachtwoord: " + account[2]
            };
            File.WriteAllLines(Path.Combine(StateFolder("Outbox"), DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".eml"), mail);
            return true;
        }

        private bool IsServiceAccount(string user, string password, string connectorId)
        {
            try
            {
                return CRijndael.Decrypt(user, connectorId) == _user && CRijndael.Decrypt(password, connectorId) == _password;
            }
            catch
            {
                return false;
            }
        }

        private static string Decrypt(string value, string connectorId)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : CRijndael.Decrypt(value, connectorId);
        }

        private byte[] DataFile(string user, string password, string connectorId, string name)
        {
            var file = Path.Combine(_data.FullName, name);
            return IsServiceAccount(user, password, connectorId) && File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        /// <summary>
        /// Zips the folder's items (of the given extension) with their .grp files of group ids.
        /// </summary>
        private byte[] ZipFolder(string folder, string extension)
        {
            var items = new DirectoryInfo(Path.Combine(_data.FullName, folder)).GetFiles("*" + extension)
                .Where(f => File.Exists(Path.ChangeExtension(f.FullName, ".grp"))).ToList();
            if (items.Count == 0) return null;

            using (var memory = new MemoryStream())
            {
                using (var archive = new ZipArchive(memory, ZipArchiveMode.Create))
                {
                    foreach (var item in items)
                    {
                        archive.CreateEntryFromFile(item.FullName, item.Name);
                        archive.CreateEntryFromFile(Path.ChangeExtension(item.FullName, ".grp"), Path.GetFileNameWithoutExtension(item.Name) + ".grp");
                    }
                }
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Products.xml: &lt;Product Code Title [Internal]&gt; and &lt;DownloadCode Code Products="a;b"&gt;;
        /// a product's files are the folder Packages\{Code}, its icon Packages\{Code}.png.
        /// </summary>
        private XElement Catalogue()
        {
            return XDocument.Load(Path.Combine(_data.FullName, "Products.xml")).Root;
        }

        private string PackageList(IEnumerable<XElement> products, string connectorId)
        {
            var packages = new List<FullPackageInfo>();
            foreach (var product in products)
            {
                var code = (string)product.Attribute("Code");
                var folder = new DirectoryInfo(Path.Combine(_data.FullName, "Packages", code));
                var files = folder.Exists ? folder.GetFiles().OrderBy(f => f.Name).ToList() : new List<FileInfo>();
                var icon = Path.Combine(_data.FullName, "Packages", code + ".png");

                packages.Add(new FullPackageInfo
                {
                    ProductCode = code,
                    Title = (string)product.Attribute("Title"),
                    AllowInternal = (bool?)product.Attribute("Internal") == true,
                    IconData = File.Exists(icon) ? File.ReadAllBytes(icon) : null,
                    DateModified = files.Count > 0 ? DateText(files.Max(f => f.LastWriteTime)) : null,
                    Packages = files.Select(f => new FileProperties
                    {
                        Path = PackagePool + code + @"\" + f.Name,
                        DateModified = DateText(f.LastWriteTime),
                        Size = f.Length.ToString(CultureInfo.InvariantCulture)
                    }).ToList()
                });
            }

            return CRijndael.Encrypt(new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Serialize(packages), connectorId);
        }

        private static string DateText(DateTime date)
        {
            return date.ToString("dd-MM-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private string StateFolder(string name)
        {
            return Directory.CreateDirectory(Path.Combine(_state.FullName, name)).FullName;
        }

        private string AccountFile(string emailAddress)
        {
            return Path.Combine(StateFolder("Accounts"), Uri.EscapeDataString(emailAddress.ToLower()) + ".txt");
        }

        /// <summary>
        /// The stored accounts, each as the six values the client sent.
        /// </summary>
        private IEnumerable<string[]> Accounts()
        {
            return Directory.GetFiles(StateFolder("Accounts"), "*.txt").Select(File.ReadAllLines).Where(a => a.Length == 6);
        }
    }
}
