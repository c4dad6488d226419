// Part of the stand-in for the vendor's UCom server (see Program.cs and the README).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading;
using UShared.UComService;

namespace UComStandIn
{
    /// <summary>
    /// Hosts the UCom service at http://localhost:PORT/UCom/UComService.svc and, on the same port,
    /// the file downloads /UCom/Updates/{SoftwareID}/{PackageName} and /UCom/Packages/{product}/{file}
    /// from the data folder's Updates and Packages folders. The programs reach it through
    /// http_proxy=http://127.0.0.1:PORT, whatever host name they call.
    /// </summary>
    public class StandInServer
    {
        private readonly DirectoryInfo _data;
        private readonly int _port;
        private readonly UComStandInService _service;
        private HttpListener _files;
        private ServiceHost _host;

        public StandInServer(int port, DirectoryInfo data, DirectoryInfo state, string user, string password)
        {
            _port = port;
            _data = data;
            _service = new UComStandInService(data, state, user, password);
        }

        public void Start()
        {
            _host = new ServiceHost(_service);
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            _host.AddServiceEndpoint(typeof(IUComService), binding, string.Format("http://localhost:{0}/UCom/UComService.svc", _port));
            _host.Open();

            _files = new HttpListener();
            _files.Prefixes.Add(string.Format("http://+:{0}/UCom/Updates/", _port));
            _files.Prefixes.Add(string.Format("http://+:{0}/UCom/Packages/", _port));
            _files.Start();
            new Thread(ServeFiles) { IsBackground = true }.Start();
        }

        private void ServeFiles()
        {
            while (_files.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _files.GetContext();
                }
                catch
                {
                    return; // stopped
                }

                // /UCom/Updates/... or /UCom/Packages/... : the folder of that name in the data folder
                var segments = context.Request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                    .Skip(1).Select(Uri.UnescapeDataString).ToArray();
                var file = segments.Length >= 2 && segments.All(s => s != ".." && s.IndexOfAny(new[] { '\\', '/' }) < 0)
                    ? new FileInfo(Path.Combine(_data.FullName, Path.Combine(segments)))
                    : null;

                using (var response = context.Response)
                {
                    if (file == null || !file.Exists)
                    {
                        response.StatusCode = 404;
                        continue;
                    }

                    response.ContentType = "application/octet-stream";
                    response.ContentLength64 = file.Length;
                    try
                    {
                        using (var stream = file.OpenRead()) stream.CopyTo(response.OutputStream);
                    }
                    catch
                    {
                        // The client cancelled the download
                    }
                }
            }
        }
    }
}
