#region

using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

#endregion

namespace UShared.UComService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class UComServiceClient : ClientBase<IUComService>, IUComService
    {
        public UComServiceClient()
        {
        }

        public UComServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public UComServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public UComServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public UComServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public byte[] DownloadAdvertisements(string user, string password, string connectorId)
        {
            return Channel.DownloadAdvertisements(user, password, connectorId);
        }

        public Task<byte[]> DownloadAdvertisementsAsync(string user, string password, string connectorId)
        {
            return Task.Run(() => DownloadAdvertisements(user, password, connectorId));
        }

        public string DownloadRestrictedPackagesList(string user, string password, string connectorId, string data)
        {
            return Channel.DownloadRestrictedPackagesList(user, password, connectorId, data);
        }

        public Task<string> DownloadRestrictedPackagesListAsync(string user, string password, string connectorId, string data)
        {
            return Task.Run(() => DownloadRestrictedPackagesList(user, password, connectorId, data));
        }

        public string DownloadFullPackagesList(string user, string password, string connectorId, string data)
        {
            return Channel.DownloadFullPackagesList(user, password, connectorId, data);
        }

        public Task<string> DownloadFullPackagesListAsync(string user, string password, string connectorId, string data)
        {
            return Task.Run(() => DownloadFullPackagesList(user, password, connectorId, data));
        }

        public byte[] DownloadSYRETIAAddresses(string user, string password, string connectorId)
        {
            return Channel.DownloadSYRETIAAddresses(user, password, connectorId);
        }

        public Task<byte[]> DownloadSYRETIAAddressesAsync(string user, string password, string connectorId)
        {
            return Task.Run(() => DownloadSYRETIAAddresses(user, password, connectorId));
        }

        public byte[] DownloadSYRETIAContactPage(string user, string password, string connectorId)
        {
            return Channel.DownloadSYRETIAContactPage(user, password, connectorId);
        }

        public Task<byte[]> DownloadSYRETIAContactPageAsync(string user, string password, string connectorId)
        {
            return Task.Run(() => DownloadSYRETIAContactPage(user, password, connectorId));
        }

        public byte[] DownloadLatestApplicationInfo(string user, string password, string connectorId, string data)
        {
            return Channel.DownloadLatestApplicationInfo(user, password, connectorId, data);
        }

        public Task<byte[]> DownloadLatestApplicationInfoAsync(string user, string password, string connectorId, string data)
        {
            return Task.Run(() => DownloadLatestApplicationInfo(user, password, connectorId, data));
        }

        public byte[] DownloadLatestGroupInfo(string user, string password, string connectorId)
        {
            return Channel.DownloadLatestGroupInfo(user, password, connectorId);
        }

        public Task<byte[]> DownloadLatestGroupInfoAsync(string user, string password, string connectorId)
        {
            return Task.Run(() => DownloadLatestGroupInfo(user, password, connectorId));
        }

        public byte[] DownloadNewsDefaultMessage(string user, string password, string connectorId)
        {
            return Channel.DownloadNewsDefaultMessage(user, password, connectorId);
        }

        public Task<byte[]> DownloadNewsDefaultMessageAsync(string user, string password, string connectorId)
        {
            return Task.Run(() => DownloadNewsDefaultMessage(user, password, connectorId));
        }

        public byte[] DownloadNewsMessages(string user, string password, string connectorId)
        {
            return Channel.DownloadNewsMessages(user, password, connectorId);
        }

        public Task<byte[]> DownloadNewsMessagesAsync(string user, string password, string connectorId)
        {
            return Task.Run(() => DownloadNewsMessages(user, password, connectorId));
        }

        public bool ICC_RegisterWorkstationID(string user, string password, string connectorId, string[] data)
        {
            return Channel.ICC_RegisterWorkstationID(user, password, connectorId, data);
        }

        public Task<bool> ICC_RegisterWorkstationIDAsync(string user, string password, string connectorId, string[] data)
        {
            return Task.Run(() => ICC_RegisterWorkstationID(user, password, connectorId, data));
        }

        public bool OnlineStatus(string user, string password, string connectorId)
        {
            return Channel.OnlineStatus(user, password, connectorId);
        }

        public Task<bool> OnlineStatusAsync(string user, string password, string connectorId)
        {
            return Task.Run(() => OnlineStatus(user, password, connectorId));
        }

        public bool SqSendMail(string user, string password, string connectorId, string[] data)
        {
            return Channel.SqSendMail(user, password, connectorId, data);
        }

        public Task<bool> SqSendMailAsync(string user, string password, string connectorId, string[] data)
        {
            return Task.Run(() => SqSendMail(user, password, connectorId, data));
        }

        public int SqUploadCredentials(string user, string password, string connectorId, string[] data)
        {
            return Channel.SqUploadCredentials(user, password, connectorId, data);
        }

        public Task<int> SqUploadCredentialsAsync(string user, string password, string connectorId, string[] data)
        {
            return Task.Run(() => SqUploadCredentials(user, password, connectorId, data));
        }

        public bool SqVerifyLogin(string user, string password, string connectorId, string[] data)
        {
            return Channel.SqVerifyLogin(user, password, connectorId, data);
        }

        public Task<bool> SqVerifyLoginAsync(string user, string password, string connectorId, string[] data)
        {
            return Task.Run(() => SqVerifyLogin(user, password, connectorId, data));
        }
    }
}
