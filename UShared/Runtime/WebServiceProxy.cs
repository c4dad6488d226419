/*
 * Builds clients for one service endpoint with three WCF bindings: a buffered text binding without
 * security, a streamed MTOM binding for large transfers, and a WS-HTTP binding with message
 * security and reliable sessions. Each call returns a new client that the caller owns and must
 * close or abort. The address literal is repeated in all three methods, so the three must be kept
 * in step.
 */
using System;
using System.ComponentModel;

using System.ServiceModel;
using System.ServiceModel.Channels;

using System.Text;

using System.Xml.Serialization;

using UShared.Properties;
using UShared.UComService;

namespace UShared.Runtime
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public static class WebServiceProxy
    {
        /// <summary>
        /// Sends buffered text messages of up to int.MaxValue bytes with no transport or message
        /// security. A receive may wait up to ten minutes, and other operations get one minute.
        /// </summary>
        public static UComServiceClient Create_BasicHttpBinding_Instance()
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding
            {
                Name = "Service_BasicHttpBinding",

                SendTimeout = TimeSpan.FromMinutes(1.0),
                OpenTimeout = TimeSpan.FromMinutes(1.0),
                CloseTimeout = TimeSpan.FromMinutes(1.0),
                ReceiveTimeout = TimeSpan.FromMinutes(10.0),

                AllowCookies = false,

                MaxBufferPoolSize = int.MaxValue,
                MaxReceivedMessageSize = int.MaxValue,

                HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,

                MessageEncoding = WSMessageEncoding.Text,
                TextEncoding = Encoding.UTF8,
                TransferMode = TransferMode.Buffered,

                Security = { Mode = BasicHttpSecurityMode.None },

                BypassProxyOnLocal = false,
                UseDefaultWebProxy = true
            };

            var address = "http://updateservice.example/UCom/UComService.svc";
            return new UComServiceClient(basicHttpBinding, new EndpointAddress(address));
        }

        /// <summary>
        /// Streams MTOM-encoded bodies so large files need not be held in memory.
        /// MaxReceivedMessageSize allows about ten billion bytes, and security is left at
        /// BasicHttpBinding's default of none.
        /// </summary>
        public static UComServiceClient Create_StreamedHttpBinding_Instance()
        {
            BasicHttpBinding streamedHttpBinding = new BasicHttpBinding
            {
                Name = "FileTransferServicesBinding",

                SendTimeout = TimeSpan.FromMinutes(1.0),
                OpenTimeout = TimeSpan.FromMinutes(1.0),
                CloseTimeout = TimeSpan.FromMinutes(1.0),

                MaxReceivedMessageSize = 10067108864L,

                MessageEncoding = WSMessageEncoding.Mtom,
                TransferMode = TransferMode.Streamed,
            };

            var address = "http://updateservice.example/UCom/UComService.svc";
            return new UComServiceClient(streamedHttpBinding, new EndpointAddress(address));
        }

        /// <summary>
        /// Uses message-level security with user-name credentials, so callers set the client's
        /// UserName credentials before a call, and NegotiateServiceCredential obtains the service
        /// certificate at run time. The Transport block has no effect while Mode is Message.
        /// Reliable sessions keep messages in order and end after ten idle minutes. Limits are far
        /// tighter than in the basic binding: 64 KB messages, 8 KB strings and a 15-second send
        /// timeout.
        /// </summary>
        public static UComServiceClient Create_WsHttpBinding_Instance()
        {
            var wsHttpBinding = new WSHttpBinding
            {
                Name = "Service_WsHttpBinding",

                CloseTimeout = TimeSpan.FromMinutes(1.0),
                OpenTimeout = TimeSpan.FromMinutes(1.0),
                ReceiveTimeout = TimeSpan.FromMinutes(10.0),
                SendTimeout = TimeSpan.FromSeconds(15.0),

                BypassProxyOnLocal = false,
                TransactionFlow = false,

                HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                MaxBufferPoolSize = 524288L,
                MaxReceivedMessageSize = 65536L,

                MessageEncoding = WSMessageEncoding.Text,
                TextEncoding = Encoding.UTF8,

                UseDefaultWebProxy = true,

                AllowCookies = false,

                ReaderQuotas =
                {
                    MaxDepth = 32,
                    MaxArrayLength = 16384,
                    MaxStringContentLength = 8192,
                    MaxBytesPerRead = 4096,
                    MaxNameTableCharCount = 16384
                },

                ReliableSession =
                {
                    Ordered = true,
                    InactivityTimeout = TimeSpan.FromMinutes(10.0),
                    Enabled = true
                },

                Security =
                {
                    Mode = SecurityMode.Message,

                    Transport =
                    {
                        ClientCredentialType = HttpClientCredentialType.Certificate,
                        ProxyCredentialType = HttpProxyCredentialType.None,
                        Realm = ""
                    },
                    Message =
                    {
                        NegotiateServiceCredential = true,
                        ClientCredentialType = MessageCredentialType.UserName
                    }
                }
            };
            var address = "http://updateservice.example/UCom/UComService.svc";
            return new UComServiceClient(wsHttpBinding, new EndpointAddress(address));
        }
    }
}
