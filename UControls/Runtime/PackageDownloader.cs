/*
 * Downloads one file over HTTP(S) for a PackageInfoControl and shows its progress in that control.
 * DownloadFileAsync creates the WebClient, hooks Completed and ProgressChanged, starts the speed
 * stopwatch and begins the transfer; CancelDownload stops the same client. DownloadFinished is
 * raised only from the success branch of Completed, so cancelled or failed downloads never reach
 * its subscribers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace UControls.Runtime
{
  internal sealed class PackageDownloader
  {
    /// <summary>
    /// Time since the transfer began; ProgressChanged divides the bytes received by its elapsed
    /// seconds.
    /// </summary>
    private readonly Stopwatch _stopwatch = new Stopwatch();

    private readonly PackageInfoControl _packageInfoControl;
    private WebClient _webClient;

    public event EventHandler DownloadFinished;

    internal PackageDownloader(PackageInfoControl packageInfoControl)
    {
      _packageInfoControl = packageInfoControl;
    }

    internal void CancelDownload()
    {
      // Before the first DownloadFileAsync call no client exists, so cancelling does nothing.
      if (this._webClient == null)
        return;
      this._webClient.CancelAsync();
    }

    internal void DownloadFileAsync(string fullSourceUrl, string fullDownloadFilename)
    {
      using (this._webClient = new WebClient())
      {
        this._webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(this.Completed);
        this._webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.ProgressChanged);
        Uri address = fullSourceUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || fullSourceUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase) ? new Uri(fullSourceUrl) : new Uri("http://" + fullSourceUrl);
        this._stopwatch.Start();
        try
        {
          this._webClient.DownloadFileAsync(address, fullDownloadFilename);
        }
        catch
        {
          // If starting the transfer throws, the control shows zero progress and a failure
          // message, Cancel is hidden, and the control is told the download stopped.
          this._webClient.Dispose();
          this._packageInfoControl.ProgressPercentage = 0;
          this._packageInfoControl.labelRelease.Text = "De download is mislukt!";
          this._packageInfoControl.buttonCancel.Visible = false;
          this._packageInfoControl.OnDownloadStopped();
        }
      }
      this._webClient.Dispose();
    }

    private void Completed(object sender, AsyncCompletedEventArgs e)
    {
      // Reset stops and zeroes the stopwatch, so the next download measures its speed from zero.
      this._stopwatch.Reset();
      if (e.Cancelled)
        this._webClient.Dispose();
      else if (e.Error == null)
      {
        // Pending window messages are processed, then a 200 ms pause passes, before
        // DownloadFinished subscribers run.
        Application.DoEvents();
        Thread.Sleep(200);
        this.OnDownloadFinished();
      }
      else
      {
        this._webClient.Dispose();
        this._packageInfoControl.labelRelease.Text = "De download is mislukt!";
        this._packageInfoControl.labelSizeKB.Text = string.Empty;
        this._packageInfoControl.buttonCancel.Visible = false;
        this._packageInfoControl.buttonOpenFolder.Visible = false;
        this._packageInfoControl.ProgressPercentage = 0;
        this._packageInfoControl.panelProgress.Visible = false;
        this._packageInfoControl.OnDownloadStopped();
      }
    }

    private void OnDownloadFinished()
    {
      this.DownloadFinished?.Invoke(this, EventArgs.Empty);
    }

    private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
      // Speed is total bytes over total elapsed time, e.g. 2,048,000 bytes after 4 s gives 500.00
      // kB/s; 5,242,880 bytes shows as 5.00 MB's.
      this._packageInfoControl.labelRelease.Text = string.Format("Overdrachtsnelheid: {0:0.00} kB/s", e.BytesReceived / 1024.0 / this._stopwatch.Elapsed.TotalSeconds);
      this._packageInfoControl.ProgressPercentage = e.ProgressPercentage;
      this._packageInfoControl.labelSizeKB.Text = string.Format("{0:0.00} MB's / {1:0.00} MB's", e.BytesReceived / 1024.0 / 1024.0, e.TotalBytesToReceive / 1024.0 / 1024.0);
    }
  }
}
