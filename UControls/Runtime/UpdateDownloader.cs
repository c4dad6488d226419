/*
 * Downloads an update file for an UpdateInfoControl and shows its progress in that control.
 * DownloadFileAsync hooks Completed and ProgressChanged to a new WebClient, starts the speed
 * stopwatch and begins the transfer; CancelDownload stops that client. Completed raises
 * DownloadFinished only on success. A cancel resets the update button and progress. Both a failure
 * to start and a failed transfer reanalyze the info file, reset the progress display and button,
 * and call OnDownloadCompleted.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace UControls.Runtime
{
  internal sealed class UpdateDownloader
  {
    private readonly Stopwatch _stopwatch = new Stopwatch();

    private readonly UpdateInfoControl _updateInfoControl;
    private WebClient _webClient;

    public event EventHandler DownloadFinished;

    internal UpdateDownloader(UpdateInfoControl updateInfoControl)
    {
      _updateInfoControl = updateInfoControl;
    }

    internal void CancelDownload()
    {
      // Without a prior DownloadFileAsync call there is no client and nothing is cancelled.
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
          // Same recovery as a failed transfer in Completed: the info file is analyzed again, the
          // progress bar width goes to 0, and the button is re-enabled with text "Update" and tag
          // "UPDATE".
          this._webClient.Dispose();
          this._updateInfoControl.AnalyzeInfoFile();
          this._updateInfoControl.LabelProgress.Width = 0;
          this._updateInfoControl.labelPerc.Text = "De download is mislukt!";
          this._updateInfoControl.buttonUpdate.Text = "Update";
          this._updateInfoControl.buttonUpdate.Tag = "UPDATE";
          this._updateInfoControl.buttonUpdate.Enabled = true;
          this._updateInfoControl.ProgressPercentage = -1;
          this._updateInfoControl.OnDownloadCompleted();
        }
      }
    }

    private void Completed(object sender, AsyncCompletedEventArgs e)
    {
      // Zeroes the stopwatch so a later download measures its speed from zero.
      this._stopwatch.Reset();
      if (e.Cancelled)
      {
        this._webClient.Dispose();
        // A cancel shows a cancelled message and restores the button's text and tag, but unlike
        // the failure path it does not change Enabled or call OnDownloadCompleted.
        this._updateInfoControl.labelPerc.Text = "Update geannuleerd!";
        this._updateInfoControl.buttonUpdate.Text = "Update";
        this._updateInfoControl.buttonUpdate.Tag = "UPDATE";
        this._updateInfoControl.ProgressPercentage = -1;
      }
      else if (e.Error == null)
      {
        // Window messages are processed and a 200 ms pause passes before DownloadFinished is
        // raised.
        Application.DoEvents();
        Thread.Sleep(200);
        this.OnDownloadFinished();
      }
      else
      {
        this._webClient.Dispose();
        this._updateInfoControl.AnalyzeInfoFile();
        this._updateInfoControl.LabelProgress.Width = 0;
        this._updateInfoControl.labelPerc.Text = "De download is mislukt!";
        this._updateInfoControl.buttonUpdate.Text = "Update";
        this._updateInfoControl.buttonUpdate.Tag = "UPDATE";
        this._updateInfoControl.buttonUpdate.Enabled = true;
        this._updateInfoControl.ProgressPercentage = -1;
        this._updateInfoControl.OnDownloadCompleted();
      }
    }

    private void OnDownloadFinished()
    {
      this.DownloadFinished?.Invoke(this, EventArgs.Empty);
    }

    private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
      // Speed is total bytes over elapsed seconds, e.g. 1,024,000 bytes after 2 s shows 500.00
      // kB/s; the percent label and the progress value both use e.ProgressPercentage.
      this._updateInfoControl.labelInfoDays.Text = string.Format("Overdrachtsnelheid: {0:0.00} kB/s", e.BytesReceived / 1024.0 / this._stopwatch.Elapsed.TotalSeconds);
      this._updateInfoControl.ProgressPercentage = e.ProgressPercentage;
      this._updateInfoControl.labelPerc.Text = string.Format("{0}%", e.ProgressPercentage);
      this._updateInfoControl.labelInfoSize.Text = string.Format("{0:0.00} MB's / {1:0.00} MB's", e.BytesReceived / 1024.0 / 1024.0, e.TotalBytesToReceive / 1024.0 / 1024.0);
    }
  }
}
