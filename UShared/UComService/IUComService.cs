#region

using System.ServiceModel;

#endregion

namespace UShared.UComService
{
    /// <summary>
    /// The operations of the UCom web service. Every call carries the service account (user and
    /// password), encrypted with the per-call connectorId.
    /// </summary>
    [ServiceContract(ConfigurationName = "UComService.IUComService")]
    public interface IUComService
    {
        /// <summary>
        /// Operations without a data argument send only the service account. The others send their
        /// payload as a string or as an array of encrypted strings.
        /// </summary>
        [OperationContract]
        byte[] DownloadAdvertisements(string user, string password, string connectorId);

        [OperationContract]
        string DownloadRestrictedPackagesList(string user, string password, string connectorId, string data);

        [OperationContract]
        string DownloadFullPackagesList(string user, string password, string connectorId, string data);

        [OperationContract]
        byte[] DownloadSYRETIAAddresses(string user, string password, string connectorId);

        [OperationContract]
        byte[] DownloadSYRETIAContactPage(string user, string password, string connectorId);

        [OperationContract]
        byte[] DownloadLatestApplicationInfo(string user, string password, string connectorId, string data);

        [OperationContract]
        byte[] DownloadLatestGroupInfo(string user, string password, string connectorId);

        [OperationContract]
        byte[] DownloadNewsDefaultMessage(string user, string password, string connectorId);

        [OperationContract]
        byte[] DownloadNewsMessages(string user, string password, string connectorId);

        /// <summary>
        /// data holds four encrypted fields: unique ID, domain, machine name, workstation info, as
        /// built by SQLCommands.
        /// </summary>
        [OperationContract]
        bool ICC_RegisterWorkstationID(string user, string password, string connectorId, string[] data);

        [OperationContract]
        bool OnlineStatus(string user, string password, string connectorId);

        /// <summary>
        /// data is the six-field administrator array from SQLCommands.EncryptData.
        /// SqUploadCredentials and SqVerifyLogin use the same layout.
        /// </summary>
        [OperationContract]
        bool SqSendMail(string user, string password, string connectorId, string[] data);

        /// <summary>
        /// Returns an int, not a bool. SQLCommands reports 0 when the call fails.
        /// </summary>
        [OperationContract]
        int SqUploadCredentials(string user, string password, string connectorId, string[] data);

        [OperationContract]
        bool SqVerifyLogin(string user, string password, string connectorId, string[] data);
    }
}
