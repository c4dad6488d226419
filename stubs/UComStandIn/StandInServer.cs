// Part of the stand-in for the vendor's UCom server (see Program.cs and the README).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using UShared.UComService;

namespace UComStandIn
{
    /// <summary>
    /// Answers, on one port, the UCom service at http://localhost:PORT/UCom/UComService.svc and
    /// the file downloads /UCom/Updates/{SoftwareID}/{PackageName} and /UCom/Packages/{product}/{file}
    /// from the data folder's Updates and Packages folders. The programs reach it through
    /// http_proxy=http://127.0.0.1:PORT, whatever host name they call.
    /// Mono's ServiceHost reads one request at a time, so a request that stops half-way holds up
    /// every other call: the service host listens on a loopback port of its own, and each request
    /// to PORT is read whole on its own thread before it is handed on, and answered on a connection
    /// that is closed after the answer.
    /// </summary>
    public class StandInServer
    {
        private readonly DirectoryInfo _data;
        private readonly int _port;
        private readonly UComStandInService _service;
        private HttpListener _listener;
        private ServiceHost _host;
        private string _serviceAddress;

        public StandInServer(int port, DirectoryInfo data, DirectoryInfo state, string user, string password)
        {
            _port = port;
            _data = data;
            _service = new UComStandInService(data, state, user, password);
        }

        public void Start()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            _serviceAddress = string.Format("http://localhost:{0}/UCom/UComService.svc", ((IPEndPoint)free.LocalEndpoint).Port);
            free.Stop();

            _host = new ServiceHost(_service);
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            _host.AddServiceEndpoint(typeof(IUComService), binding, _serviceAddress);
            _host.Open();

            _listener = new HttpListener();
            _listener.Prefixes.Add(string.Format("http://+:{0}/UCom/", _port));
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch
                {
                    return; // stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            using (var response = context.Response)
            {
                response.KeepAlive = false;
                try
                {
                    if (context.Request.Url.AbsolutePath.EndsWith("/UComService.svc", StringComparison.OrdinalIgnoreCase))
                        CallService(context.Request, response);
                    else
                        ServeFile(context.Request, response);
                }
                catch
                {
                    // The client went away
                }
            }
        }

        private void CallService(HttpListenerRequest request, HttpListenerResponse response)
        {
            byte[] body;
            using (var buffer = new MemoryStream())
            {
                request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }

            var call = (HttpWebRequest)WebRequest.Create(_serviceAddress);
            call.Proxy = null;
            call.KeepAlive = false;
            call.Method = request.HttpMethod;
            call.ContentType = request.ContentType;
            call.Headers["SOAPAction"] = request.Headers["SOAPAction"];
            using (var stream = call.GetRequestStream()) stream.Write(body, 0, body.Length);

            HttpWebResponse answer;
            try
            {
                answer = (HttpWebResponse)call.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                answer = (HttpWebResponse)e.Response; // a SOAP fault
            }
            using (answer)
            {
                response.StatusCode = (int)answer.StatusCode;
                response.ContentType = answer.ContentType;
                using (var stream = answer.GetResponseStream()) stream.CopyTo(response.OutputStream);
            }
        }

        private void ServeFile(HttpListenerRequest request, HttpListenerResponse response)
        {
            // /UCom/Updates/... or /UCom/Packages/... : the folder of that name in the data folder
            var segments = request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Skip(1).Select(Uri.UnescapeDataString).ToArray();
            var file = segments.Length >= 2 && (segments[0] == "Updates" || segments[0] == "Packages")
                && segments.All(s => s != ".." && s.IndexOfAny(new[] { '\\', '/' }) < 0)
                ? new FileInfo(Path.Combine(_data.FullName, Path.Combine(segments)))
                : null;

            if (file == null || !file.Exists)
            {
                response.StatusCode = 404;
                return;
            }

            response.ContentType = "application/octet-stream";
            response.ContentLength64 = file.Length;
            using (var stream = file.OpenRead()) stream.CopyTo(response.OutputStream);
        }
    }
}
