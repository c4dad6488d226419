/*
 * Sends administrator and workstation data to a remote service through a new client proxy on each
 * call. Each public method makes a new GUID string and uses it as the salt for CRijndael.Encrypt,
 * both on the two service credentials from Resources and on every non-empty data field. It then
 * passes the credentials, the GUID and the encrypted array to one service operation and closes the
 * proxy. Any exception aborts the proxy and turns into false or 0. The proxy is kept in the shared
 * _uComService field, so two calls running at once on one instance would overwrite each other's
 * proxy.
 */
#region

using System;
using System.ServiceModel;
using UShared.Objects;
using UShared.Properties;
using UShared.Security;
using UShared.UComService;

#endregion

namespace UShared.Runtime
{
    public class SQLCommands
    {
        /// <summary>
        /// Holds the proxy of the most recent call. The catch blocks abort whatever it holds, which
        /// is still the previous call's proxy when a failure happens before a new one is assigned.
        /// </summary>
        private UComServiceClient _uComService;

        /// <summary>
        /// Returns the service's answer, or false when encryption, proxy creation or the call
        /// throws.
        /// </summary>
        public bool Admin_SqlSendMail(Administrator adminCredentials)
        {
            try
            {
                // A fresh salt on each call makes the same credentials encrypt to different text
                // each time. The GUID itself goes out unencrypted as the third argument of the
                // service call.
                var connectorID = Guid.NewGuid().ToString();
                var user = CRijndael.Encrypt(Resources.SQLService1, connectorID);
                var password = CRijndael.Encrypt(Resources.SQLService2, connectorID);

                // EncryptData also lowercases the admin's EmailAddress on the caller's object, so
                // the caller sees that change after this returns.
                var data = EncryptData(adminCredentials, connectorID);
                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                var result = _uComService.SqSendMail(user, password, connectorID, data);
                _uComService.Close(); // close the connection
                return result;
            }
            catch
            {
                if (_uComService != null)
                {
                    _uComService.Abort(); // sluiten indien niet gelukt
                }
                return false;
            }
        }
        /// <summary>
        /// Same flow as Admin_SqlSendMail, but the service returns an int. Since 0 is also the
        /// failure value, a caller can't tell a thrown exception from a service answer of 0.
        /// </summary>
        public int Admin_SqlUploadCredentials(Administrator adminCredentials)
        {
            try
            {
                var connectorID = Guid.NewGuid().ToString();
                var user = CRijndael.Encrypt(Resources.SQLService1, connectorID);
                var password = CRijndael.Encrypt(Resources.SQLService2, connectorID);

                var data = EncryptData(adminCredentials, connectorID);
                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                var result = _uComService.SqUploadCredentials(user, password, connectorID, data);
                _uComService.Close(); // close the connection
                return result;
            }
            catch
            {
                if (_uComService != null)
                {
                    _uComService.Abort(); // sluiten indien niet gelukt
                }
                return 0;
            }
        }
        /// <summary>
        /// Same flow again; false means either a rejected login or any failure along the way.
        /// </summary>
        public bool Admin_SqlVerifyLogin(Administrator admin)
        {
            try
            {
                var connectorID = Guid.NewGuid().ToString();
                var user = CRijndael.Encrypt(Resources.SQLService1, connectorID);
                var password = CRijndael.Encrypt(Resources.SQLService2, connectorID);

                var data = EncryptData(admin, connectorID);
                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                var result = _uComService.SqVerifyLogin(user, password, connectorID, data);
                _uComService.Close(); // close the connection
                return result;
            }
            catch
            {
                if (_uComService != null)
                {
                    _uComService.Abort(); // sluiten indien niet gelukt
                }
                return false;
            }
        }
        /// <summary>
        /// Encrypts the four workstation values into fixed slots 0 to 3. A null or empty value
        /// stays as an empty string in its slot, because Encrypt throws on empty input.
        /// </summary>
        public bool SQL_RegisterWorkstationUniqueID(string uniqueId, string domain, string machineName, string workstationInfo)
        {
            var result = false;
            try
            {
                var connectorID = Guid.NewGuid().ToString();
                var user = CRijndael.Encrypt(Resources.SQLService1, connectorID);
                var password = CRijndael.Encrypt(Resources.SQLService2, connectorID);

                var data = new string[4] { "", "", "", "" };
                if (!string.IsNullOrEmpty(uniqueId))
                {
                    data[0] = CRijndael.Encrypt(uniqueId, connectorID);
                }
                if (!string.IsNullOrEmpty(domain))
                {
                    data[1] = CRijndael.Encrypt(domain, connectorID);
                }
                if (!string.IsNullOrEmpty(machineName))
                {
                    data[2] = CRijndael.Encrypt(machineName, connectorID);
                }
                if (!string.IsNullOrEmpty(workstationInfo))
                {
                    data[3] = CRijndael.Encrypt(workstationInfo, connectorID);
                }

                _uComService = WebServiceProxy.Create_BasicHttpBinding_Instance();
                // Nothing is sent unless the new proxy exists and is in the Created or Opened
                // state. A Faulted or Closed proxy makes the method return false before the call.
                if (_uComService == null)
                    return false;
                if ((_uComService.State != CommunicationState.Created) &&
                    (_uComService.State != CommunicationState.Opened))
                    return false;

                result = _uComService.ICC_RegisterWorkstationID(user, password, connectorID, data);
                _uComService.Close(); // close the connection
            }
            catch
            {
                if (_uComService != null)
                {
                    _uComService.Abort(); // sluiten indien niet gelukt
                }
                return false;
            }
            return result;
        }

        /// <summary>
        /// Builds the six-slot array the admin operations send: 0 UserID, 1 LoginName, 2 Password,
        /// 3 CompanyID, 4 EmailAddress, 5 Locked. Each value is trimmed and encrypted with
        /// connectorID, or left empty when null or empty. A value of only spaces passes the empty
        /// check, trims to empty and makes Encrypt throw, so the calling method returns false or 0;
        /// a null Credentials ends the same way.
        /// </summary>
        private string[] EncryptData(Administrator admin, string connectorID)
        {
            var data = new[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            if (!string.IsNullOrEmpty(admin.Credentials.EmailAddress))
            {
                // Lowercased on the caller's object itself, e.g. "ABC" becomes "abc" there, and
                // slot 4 then receives the trimmed lowercase form.
                admin.Credentials.EmailAddress = admin.Credentials.EmailAddress.ToLower();
            }

            if (!string.IsNullOrEmpty(admin.Credentials.UserID))
            {
                data[0] = CRijndael.Encrypt(admin.Credentials.UserID.Trim(), connectorID);
            }
            if (!string.IsNullOrEmpty(admin.Credentials.LoginName))
            {
                data[1] = CRijndael.Encrypt(admin.Credentials.LoginName.Trim(), connectorID);
            }
            if (!string.IsNullOrEmpty(admin.Credentials.Password))
            {
                data[2] = CRijndael.Encrypt(admin.Credentials.Password.Trim(), connectorID);
            }
            if (!string.IsNullOrEmpty(admin.Credentials.CompanyID))
            {
                data[3] = CRijndael.Encrypt(admin.Credentials.CompanyID.Trim(), connectorID);
            }
            if (!string.IsNullOrEmpty(admin.Credentials.EmailAddress))
            {
                data[4] = CRijndael.Encrypt(admin.Credentials.EmailAddress.Trim(), connectorID);
            }
            if (!string.IsNullOrEmpty(admin.Credentials.Locked))
            {
                data[5] = CRijndael.Encrypt(admin.Credentials.Locked.Trim(), connectorID);
            }
            return data;
        }
    }
}
