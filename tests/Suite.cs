using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using UShared.Runtime;
using Xunit;

// The suite's folders, the Update Inspector and the user settings are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SYRETIA.Tests
{
    /// <summary>
    /// What the tests share: the service stand-in, reached as the programs reach it (http_proxy),
    /// the suite's folders, and a message pump for the forms.
    /// </summary>
    internal static class Suite
    {
        internal const string SoftwareId = "SYRETIA.CONTROLCENTER.APP";

        internal static readonly string User = UShared.Properties.Resources.SQLService1;
        internal static readonly string Password = UShared.Properties.Resources.SQLService2;
        internal static readonly DirectoryInfo Data = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "stubs", "UComStandIn", "data"));
        internal static readonly DirectoryInfo State = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "UComStandIn.Tests." + Guid.NewGuid().ToString("N")));

        private static readonly int Port = FreePort();
        private static Process _server;

        static Suite()
        {
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port);
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => StopStandIn();
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => StopStandIn();
            StartStandIn(User, Password);
        }

        /// <summary>
        /// Starts the stand-in (UComStandIn.exe) for the given service account and data folder
        /// (the shipped one unless given) and waits until it answers.
        /// </summary>
        internal static void StartStandIn(string user, string password, DirectoryInfo data = null)
        {
            StopStandIn();
            var arguments = string.Join(" ", new[] { Port.ToString(), (data ?? Data).FullName, State.FullName, user, password }.Select(a => "\"" + a + "\""));
            _server = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UComStandIn.exe"), arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            _server.StandardOutput.ReadLine();
        }

        internal static void StopStandIn()
        {
            if (_server == null) return;
            _server.Kill();
            _server.WaitForExit();
            _server = null;
        }

        /// <summary>
        /// A fresh start: the service stand-in with the suite's account and without records, the
        /// suite's folders and the Update Inspector emptied, the default user settings, no open forms.
        /// </summary>
        internal static void Reset()
        {
            if (_server == null) StartStandIn(User, Password);
            foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();

            foreach (var folder in new[] { State, UPathInfo.AdvertisePath, UPathInfo.DailyPath, UPathInfo.DownloadPath, UPathInfo.LocalPath, UPathInfo.NewsPath, UPathInfo.PackagesPath, UPathInfo.ProfilePath, UPathInfo.InspectorPath })
            {
                if (Directory.Exists(folder.FullName)) Directory.Delete(folder.FullName, true);
                if (folder != UPathInfo.PackagesPath) Directory.CreateDirectory(folder.FullName);
            }
            File.Delete(Path.Combine(Path.GetTempPath(), "ICCLock.tmp"));
            File.Delete(UPathInfo.UserSetXMLFile.FullName);
        }

        /// <summary>
        /// Registers the suite with the Update Inspector as Director does (UpdateReflector.dll).
        /// </summary>
        internal static void RegisterSuite()
        {
            SYRETIA.Update.Inspector.RegisterApplication(SoftwareId, AppDomain.CurrentDomain.BaseDirectory, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateReflector.dll"));
        }

        /// <summary>
        /// Runs what creates a Director and waits for the downloads that the Director starts (the
        /// default news page comes last), running the message loop that its continuation is
        /// posted to; so that no download of it runs into the next test.
        /// </summary>
        internal static T WithDirectorStart<T>(Func<T> createsDirector)
        {
            var lastDownload = Path.Combine(UPathInfo.ProfilePath.FullName, "DefaultNewsPage.html");
            File.Delete(lastDownload);
            var created = createsDirector();
            Pump(() => File.Exists(lastDownload));
            Pump(300);
            return created;
        }

        internal static void CopyData(string name, DirectoryInfo target)
        {
            File.Copy(Path.Combine(Data.FullName, name), Path.Combine(target.FullName, Path.GetFileName(name)), true);
        }

        /// <summary>
        /// Runs the message loop until the condition holds; false after the timeout.
        /// </summary>
        internal static bool Pump(Func<bool> until, int milliseconds = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        internal static void Pump(int milliseconds)
        {
            Pump(() => false, milliseconds);
        }

        internal static IEnumerable<T> ControlsOf<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found) yield return found;
                foreach (var below in ControlsOf<T>(child)) yield return below;
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// Answers the modal dialogs that the code opens while it is in use: message boxes are read
    /// and closed, a file dialog gets the given file name, the download code dialog the given code.
    /// </summary>
    internal sealed class DialogAnswerer : IDisposable
    {
        internal readonly List<string> Messages = new List<string>();
        internal string FileName;
        internal string DownloadCode;
        private volatile bool _running = true;

        internal DialogAnswerer()
        {
            new Thread(Answer) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _running = false;
        }

        private void Answer()
        {
            var answered = new HashSet<Form>();
            while (_running)
            {
                Thread.Sleep(100);
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }

                foreach (var form in forms.Where(f => f.Visible && !answered.Contains(f)))
                {
                    var typeName = form.GetType().Name;
                    if (typeName == "MessageBoxForm")
                    {
                        answered.Add(form);
                        lock (Messages) Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.BeginInvoke((Action)form.Close);
                    }
                    else if (typeName == "DialogForm" && FileName != null)
                    {
                        answered.Add(form);
                        form.BeginInvoke((Action)(() =>
                        {
                            Suite.ControlsOf<ComboBox>(form).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = FileName;
                            Suite.ControlsOf<Button>(form).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                        }));
                    }
                    else if (typeName == "FormDownloadCode")
                    {
                        answered.Add(form);
                        form.BeginInvoke((Action)(() =>
                        {
                            Suite.ControlsOf<TextBox>(form).First().Text = DownloadCode;
                            Suite.ControlsOf<Button>(form).First(b => b.Text == "OK").PerformClick();
                        }));
                    }
                }
            }
        }

        internal string[] Read()
        {
            lock (Messages) return Messages.ToArray();
        }
    }
}
