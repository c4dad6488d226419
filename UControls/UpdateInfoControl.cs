/*
 * Shows one update package as a panel. ReadInfoFile parses info text built from bracketed section
 * tags and feeds each value through a property setter, which turns null into empty and rebuilds
 * the matching label (title, description, age, size). The update button's Tag acts as a small
 * state machine ("UPDATE", "REINSTALL", "CANCEL"). It decides whether a click starts a download
 * through UpdateDownloader or cancels the running one. When the downloader raises
 * DownloadFinished, the handler disables the button, clears the info labels and raises
 * StartFileInstallation, then DownloadCompleted. LocalDownloadPath, SoftwareID and PackageName
 * must be set before the update button is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UControls.Runtime;
using UControls.SubForms;

namespace UControls
{
  /// <summary>
  /// Usercontrol for handling updates.
  /// Reads an info file that contains all information about the update package
  /// </summary>
  [DefaultEvent("UpdateButtonClick")]
  public sealed partial class UpdateInfoControl : UserControl
  {
    #region Fields

    /// <summary>
    /// A new instance is created each time a download starts; the cancel branch calls into the most
    /// recent one.
    /// </summary>
    private UpdateDownloader _downloader;
    private bool _buttonReadMoreEnabled = true;
    private bool _buttonReadMoreVisible = true;
    private bool _buttonUpdateEnabled = true;
    private bool _buttonUpdateVisible = true;
    private bool _controlLabelsVisible = true;
    private string _fileSizeKb;
    private string _infoFilePath;
    private string _infoText;
    private string _packageName;
    private int _progressPercentage;
    private string _readMoreText;
    private string _releaseDate;
    private string _title;
    private string _titleTooltipText;
    private string _updateType;
    private string _updateVersion;

    #endregion

    #region Properties

    /// <summary>
    /// Besides enabling the button, the setter restyles it: enabled keeps the transparent
    /// borderless look, disabled gets a light gray fill with a 1-pixel dark gray border.
    /// </summary>
    public bool ButtonReadMoreEnabled
    {
      get { return _buttonReadMoreEnabled; }
      set
      {
        _buttonReadMoreEnabled = value;
        buttonReadMore.Enabled = _buttonReadMoreEnabled;
        if (_buttonReadMoreEnabled)
        {
          buttonReadMore.BackColor = Color.Transparent;
          buttonReadMore.FlatAppearance.BorderSize = 0;
          buttonReadMore.FlatAppearance.BorderColor = Color.FromArgb(100, 140, 180);
        }
        else
        {
          buttonReadMore.BackColor = Color.LightGray;
          buttonReadMore.FlatAppearance.BorderSize = 1;
          buttonReadMore.FlatAppearance.BorderColor = Color.DarkGray;
        }
      }
    }

    /// <summary>
    /// Hiding ReadMore moves the update button from x=115 to x=16, the ReadMore button's own
    /// position, so the update button takes over its slot.
    /// </summary>
    public bool ButtonReadMoreVisible
    {
      get { return _buttonReadMoreVisible; }
      set
      {
        _buttonReadMoreVisible = value;
        buttonReadMore.Visible = _buttonReadMoreVisible;
        buttonUpdate.Left = _buttonReadMoreVisible ? 115 : 16;
      }
    }

    /// <summary>
    /// Disabling also swaps the package icon for its disabled variant, so the icon reflects
    /// whichever of this and ButtonUpdateVisible was set last.
    /// </summary>
    public bool ButtonUpdateEnabled
    {
      get { return _buttonUpdateEnabled; }
      set
      {
        _buttonUpdateEnabled = value;
        buttonUpdate.Enabled = _buttonUpdateEnabled;
        if (_buttonUpdateEnabled)
        {
          buttonUpdate.BackColor = Color.FromArgb(100, 140, 180);
          buttonUpdate.FlatAppearance.BorderSize = 0;
          buttonUpdate.FlatAppearance.BorderColor = Color.FromArgb(100, 140, 180);
          pictureBoxIcon.Image = Properties.Resources.BlueBox_24;
        }
        else
        {
          buttonUpdate.BackColor = Color.LightGray;
          buttonUpdate.FlatAppearance.BorderSize = 1;
          buttonUpdate.FlatAppearance.BorderColor = Color.DarkGray;
          pictureBoxIcon.Image = Properties.Resources.BlueBox_Dis_24;
        }
      }
    }

    /// <summary>
    /// ProgressStrip is shown and hidden together with the update button, and the icon switches to
    /// the disabled variant when the button is hidden.
    /// </summary>
    public bool ButtonUpdateVisible
    {
      get { return _buttonUpdateVisible; }
      set
      {
        _buttonUpdateVisible = value;
        buttonUpdate.Visible = _buttonUpdateVisible;
        ProgressStrip.Visible = _buttonUpdateVisible;
        pictureBoxIcon.Image = _buttonUpdateVisible
                                 ? Properties.Resources.BlueBox_24
                                 : Properties.Resources.BlueBox_Dis_24;
      }
    }

    public bool ControlLabelsVisible
    {
      get { return _controlLabelsVisible; }
      set
      {
        _controlLabelsVisible = value;
        SetControlLabelsVisibility();
      }
    }

    public string ExecutableFullPath { get; set; }

    /// <summary>
    /// Holds the raw KB_SIZE text from the info file; the displayed size is derived from it in
    /// CreateInfoSize.
    /// </summary>
    public string FileSizeKb
    {
      get { return _fileSizeKb; }
      set
      {
        _fileSizeKb = value;
        if (string.IsNullOrEmpty(_fileSizeKb))
        {
          _fileSizeKb = "";
        }
        CreateInfoSize();
      }
    }

    /// <summary>
    /// A null, empty or non-existent path is only stored; an existing file is read at once and
    /// fills every property listed in ReadInfoFile.
    /// </summary>
    public string InfoFilePath
    {
      get { return _infoFilePath; }
      set
      {
        _infoFilePath = value;
        if (string.IsNullOrEmpty(_infoFilePath))
        {
          return;
        }
        if (!File.Exists(_infoFilePath))
        {
          return;
        }
        AnalyzeInfoFile();
      }
    }

    public string InfoText
    {
      get { return _infoText; }
      set
      {
        _infoText = value;
        if (string.IsNullOrEmpty(_infoText))
        {
          _infoText = "";
        }
        CreateInfoTextContent();
      }
    }

    public DirectoryInfo LocalDownloadPath { get; set; }

    public string PackageName
    {
      get { return _packageName; }
      set
      {
        _packageName = value;
        if (string.IsNullOrEmpty(_packageName))
        {
          _packageName = "";
        }
      }
    }

    /// <summary>
    /// Clamped to 0..100 before drawing, so 130 becomes 100 and -5 becomes 0.
    /// </summary>
    public int ProgressPercentage
    {
      get { return _progressPercentage; }
      set
      {
        _progressPercentage = value;
        if (_progressPercentage < 0)
        {
          _progressPercentage = 0;
        }
        if (_progressPercentage > 100)
        {
          _progressPercentage = 100;
        }
        ProgressStrip_Draw();
      }
    }

    public string ReadMoreText
    {
      get { return _readMoreText; }
      set
      {
        _readMoreText = value;
        if (string.IsNullOrEmpty(_readMoreText))
        {
          _readMoreText = "";
        }
        CreateReadMore();
      }
    }

    /// <summary>
    /// Parsed with Dutch culture in CreateInfoDays, so numeric dates are read in day-month-year
    /// order.
    /// </summary>
    public string ReleaseDate
    {
      get { return _releaseDate; }
      set
      {
        _releaseDate = value;
        if (string.IsNullOrEmpty(_releaseDate))
        {
          _releaseDate = "";
        }
        CreateInfoDays();
      }
    }

    /// <summary>
    /// Used together with PackageName as path segments of the remote download address.
    /// </summary>
    public string SoftwareID { get; set; }

    public string Title
    {
      get { return _title; }
      set
      {
        _title = value;
        if (string.IsNullOrEmpty(_title))
        {
          _title = "";
        }
        labelTitle.Text = _title.Trim();
      }
    }

    public string TitleTooltipText
    {
      get { return _titleTooltipText; }
      set
      {
        _titleTooltipText = value;
        if (string.IsNullOrEmpty(_titleTooltipText))
        {
          _titleTooltipText = "";
        }
        toolTip1.SetToolTip(labelTitle, _titleTooltipText);
      }
    }

    /// <summary>
    /// UpdateType, UpdateVersion and InfoText all rebuild the same content label, so each
    /// assignment during ReadInfoFile redraws it with the fields set so far.
    /// </summary>
    public string UpdateType
    {
      get { return _updateType; }
      set
      {
        _updateType = value;
        if (string.IsNullOrEmpty(_updateType))
        {
          _updateType = "";
        }
        CreateInfoTextContent();
      }
    }

    public string UpdateVersion
    {
      get { return _updateVersion; }
      set
      {
        _updateVersion = value;
        if (string.IsNullOrEmpty(_updateVersion))
        {
          _updateVersion = "";
        }
        CreateInfoTextContent();
      }
    }

    #endregion

    #region Instantiation

    public UpdateInfoControl()
    {
      InitializeComponent();
      InitializeControl();
    }

    #endregion

    #region Standard events

    public event EventHandler DownloadCompleted;
    public event EventHandler DownloadStarted;
    public event EventHandler HideUpdateClicked;
    public event EventHandler StartFileInstallation;

    #endregion

    #region Private functionality

    /// <summary>
    /// Starts with an empty progress bar and blank percentage text, whatever the designer set.
    /// </summary>
    private void InitializeControl()
    {
      Size = new Size(580, 150);
      BackColor = Color.Transparent;
      LabelProgress.Width = 0;
      labelPerc.Text = string.Empty;
    }

    /// <summary>
    /// Unlike the InfoFilePath setter, this does not check the path, so File.ReadAllText throws
    /// when it is null or the file is missing. It is also called after a cancel to restore the
    /// labels from the file.
    /// </summary>
    internal void AnalyzeInfoFile()
    {
      var content = File.ReadAllText(_infoFilePath);
      ReadInfoFile(content);
    }

    private void buttonReadMore_Click(object sender, EventArgs e)
    {
      // The dialog is square, a quarter of the working area's height on each side, and is placed
      // 30 pixels in from the top-left of the screen showing this control.
      var currentScreen = Screen.FromControl(this);
      using var infoForm = new FormReadMe();
      infoForm.Width = currentScreen.WorkingArea.Height / 4;
      infoForm.Height = currentScreen.WorkingArea.Height / 4;
      infoForm.Top = currentScreen.Bounds.Y + 30;
      infoForm.Left = currentScreen.Bounds.X + 30;
      infoForm.Text = string.Format("Overzicht & Informatie '{0}'", _title);

      // Text containing the RTF header control word is loaded as rich text; anything else is shown
      // as plain text.
      if (_readMoreText != null && _readMoreText.Contains(@"\rtf1\"))
      {
        infoForm.rTextBoxReadMore.Rtf = _readMoreText;
      }
      else
      {
        infoForm.rTextBoxReadMore.Text = _readMoreText;
      }
      infoForm.BringToFront();
      infoForm.ShowDialog();
    }

    private void buttonUpdate_Click(object sender, EventArgs e)
    {
      // UPDATE is the initial tag, REINSTALL is set by the context menu, and CANCEL is set here
      // while a download runs.
      if (buttonUpdate.Tag.Equals("UPDATE") || buttonUpdate.Tag.Equals("REINSTALL"))
      {
        if (LocalDownloadPath == null)
        {
          throw new Exception("Property DownloadPath null reference");
        }

        var remoteUrl = string.Format("http://support.updates.example/UCom/Updates/{0}/{1}", SoftwareID, PackageName);
        // The local file always ends in .zip; PackageName "pkg" gives "pkg.zip", while "pkg.ZIP"
        // is kept as it is.
        var localTarget = Path.Combine(LocalDownloadPath.FullName, PackageName);
        if (!localTarget.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase))
        {
          localTarget += ".zip";
        }
        // Rejects a PackageName such as "..\other" that resolves outside the download folder.
        if (!IsInsideFolder(LocalDownloadPath.FullName, localTarget))
        {
          throw new Exception("Property PackageName does not resolve to a file inside DownloadPath");
        }
        // Only a fresh update turns the button into a cancel button. DoEvents lets the new caption
        // paint before the download is started.
        if (buttonUpdate.Tag.Equals("UPDATE"))
        {
          buttonUpdate.Text = "Annuleren";
          buttonUpdate.Tag = "CANCEL";
          Application.DoEvents();
        }
        OnDownloadStarted();
        // Each start builds its own downloader and hooks DownloadFinished on it.
        _downloader = new UpdateDownloader(this);
        _downloader.DownloadFinished += DownloadFinished;
        _downloader.DownloadFileAsync(remoteUrl, localTarget);
      }
      else if (buttonUpdate.Tag.Equals("CANCEL"))
      {
        // Cancelling raises DownloadCompleted as well, empties the bar and rereads the info file
        // to rebuild the title and content labels.
        _downloader.CancelDownload();
        OnDownloadCompleted();
        LabelProgress.Width = 0;
        AnalyzeInfoFile();
      }
    }

    /// <summary>
    /// An empty or unparseable date counts as today. A date 3 days back gives "3 dagen geleden",
    /// and a future date gives a negative count and empty text.
    /// </summary>
    private void CreateInfoDays()
    {
      DateTime dt;
      try
      {
        if (!DateTime.TryParse(_releaseDate, new CultureInfo("nl-NL"), DateTimeStyles.None, out dt))
          dt = DateTime.Today.Date;
      }
      catch
      {
        dt = DateTime.Today.Date;
      }
      var days = (int)(DateTime.Today - dt).TotalDays;
      if (days < 0)
      {
        labelInfoDays.Text = "";
      }
      else if (days.Equals(0))
      {
        labelInfoDays.Text = "Vandaag uitgeleverd";
      }
      else if (days.Equals(1))
      {
        labelInfoDays.Text = "1 dag geleden";
      }
      else
      {
        labelInfoDays.Text = string.Format("{0} dagen geleden", days);
      }
      labelInfoDays.Invalidate();
    }

    private void CreateInfoSize()
    {
      // Only digits and dots are kept, so "1,234 KB" parses as 1234 and "12.5kb" as 12.5, which is
      // truncated to 12. A result of zero leaves the label empty.
      var iSize = 0;
      try
      {
        labelInfoSize.Text = string.Empty;
        var dSize = 0.0;
        double.TryParse(string.Join("", _fileSizeKb.ToCharArray().Where(c => Char.IsDigit(c) || c == '.')), NumberStyles.Number, CultureInfo.InvariantCulture, out dSize);
        iSize = (int)dSize;
      }
      catch (Exception)
      {
        iSize = 0;
      }
      finally
      {
        if (iSize > 0)
        {
          labelInfoSize.Text = SubFunctions.SizeSuffix(iSize);
          labelInfoSize.Invalidate();
        }
      }
    }

    /// <summary>
    /// Builds up to two lines: type plus "v" and the version, then the info text. UpdateType
    /// "Service" with version "2.1" gives "Service v2.1". When everything is empty, the placeholder
    /// text is shown instead.
    /// </summary>
    private void CreateInfoTextContent()
    {
      if (string.IsNullOrEmpty(_updateType))
      {
        _updateType = "";
      }
      if (string.IsNullOrEmpty(_updateVersion))
      {
        _updateVersion = "";
      }
      if (string.IsNullOrEmpty(_infoText))
      {
        _infoText = "";
      }

      var sInfoLine1 = string.Empty;
      if (!((string.IsNullOrEmpty(_updateType)) | (_updateType == "")))
      {
        sInfoLine1 = _updateType.Trim() + " ";
      }
      if (!((string.IsNullOrEmpty(_updateVersion)) | (_updateVersion == "")))
      {
        sInfoLine1 += string.Format("v{0}", _updateVersion.Trim());
      }

      var sInfo = new StringBuilder();
      if (!((string.IsNullOrEmpty(sInfoLine1)) | (sInfoLine1 == "")))
      {
        sInfo.AppendLine(sInfoLine1.Trim());
      }
      if (!((string.IsNullOrEmpty(_infoText)) | (_infoText == "")))
      {
        sInfo.AppendLine(_infoText.Trim());
      }
      if (sInfo.ToString().Trim() == "")
      {
        sInfo.Append("Geen info ...");
      }
      labelContentText.Text = sInfo.ToString();
      labelContentText.Invalidate();
      labelContentText.Refresh();
    }

    /// <summary>
    /// Only replaces empty text with a placeholder; the read-more dialog reads _readMoreText
    /// directly.
    /// </summary>
    private void CreateReadMore()
    {
      if (string.IsNullOrEmpty(_readMoreText))
      {
        _readMoreText = "Geen infotext beschikbaar ...";
      }
    }

    /// <summary>
    /// Handler for the downloader's DownloadFinished. StartFileInstallation is raised before
    /// DownloadCompleted, so installation handlers run first.
    /// </summary>
    private void DownloadFinished(object sender, EventArgs e)
    {
      buttonUpdate.Enabled = false;
      labelInfoSize.Text = string.Empty;
      labelInfoSize.Refresh();
      labelInfoDays.Text = string.Empty;
      labelInfoDays.Refresh();
      if (StartFileInstallation != null)
      {
        StartFileInstallation(this, e);
      }
      OnDownloadCompleted();
    }

    /// <summary>
    /// The trailing separator keeps "C:\dl" from matching "C:\dl2\x.zip"; the prefix comparison
    /// ignores case.
    /// </summary>
    private static bool IsInsideFolder(string baseFolder, string path)
    {
      var root = Path.GetFullPath(baseFolder);
      if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
      {
        root += Path.DirectorySeparatorChar;
      }
      return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    private void mnuHideUpdate_Click(object sender, EventArgs e)
    {
      OnHideUpdateClicked();
    }

    /// <summary>
    /// Shows the progress and info labels, sets the REINSTALL tag and disables the button. It then
    /// calls the click handler directly, so the download starts without a user click.
    /// </summary>
    private void mnuReInstallUpdate_Click(object sender, EventArgs e)
    {
      ProgressStrip.Visible = true;
      labelPerc.Visible = true;
      labelInfoDays.Visible = true;
      labelInfoSize.Visible = true;
      labelContentText.Text = "Bezig met downloaden ...";
      labelContentText.Refresh();
      buttonUpdate.Text = "Herinstalleren";
      buttonUpdate.Tag = "REINSTALL";
      buttonUpdate.Enabled = false;
      buttonUpdate.Visible = true;
      buttonUpdate_Click(buttonUpdate, null);
    }

    internal void OnDownloadCompleted()
    {
      if (DownloadCompleted != null)
      {
        DownloadCompleted(this, EventArgs.Empty);
      }
    }

    private void OnDownloadStarted()
    {
      if (DownloadStarted != null)
      {
        DownloadStarted(this, EventArgs.Empty);
      }
    }

    private void OnHideUpdateClicked()
    {
      if (HideUpdateClicked != null)
      {
        HideUpdateClicked(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Runs before the context menu opens. The reinstall entry is offered only when the update
    /// button is hidden and a version is known.
    /// </summary>
    private void pictureBoxIcon_MouseDown(object sender, MouseEventArgs e)
    {
      mnuReInstallUpdate.Visible = !buttonUpdate.Visible;
      if (string.IsNullOrEmpty(UpdateVersion))
      {
        mnuReInstallUpdate.Visible = false;
      }
      pictureBoxIcon.ContextMenuStrip = contextMenuStrip1;
      labelTitle.ContextMenuStrip = contextMenuStrip1;
    }

    /// <summary>
    /// Each percent is one hundredth of the strip width, so a 100-pixel strip at 37% gives a
    /// 37-pixel bar.
    /// </summary>
    private void ProgressStrip_Draw()
    {
      var percentWidth = ProgressStrip.Width / 100.0;
      LabelProgress.Width = (int)(_progressPercentage * percentWidth);
    }

    /// <summary>
    /// Sections are assigned in this order and each setter redraws its own label; a missing section
    /// yields an empty string.
    /// </summary>
    private void ReadInfoFile(string stringInfofileContent)
    {
      Title = ReadSectionFromInfoFile(stringInfofileContent, "MAINTITLE");
      SoftwareID = ReadSectionFromInfoFile(stringInfofileContent, "SOFTWARE_ID");
      UpdateVersion = ReadSectionFromInfoFile(stringInfofileContent, "VERSION");
      FileSizeKb = ReadSectionFromInfoFile(stringInfofileContent, "KB_SIZE");
      ReleaseDate = ReadSectionFromInfoFile(stringInfofileContent, "RELEASEDATE");
      UpdateType = ReadSectionFromInfoFile(stringInfofileContent, "UPDATETYPE");
      PackageName = ReadSectionFromInfoFile(stringInfofileContent, "PACKAGENAME");
      InfoText = ReadSectionFromInfoFile(stringInfofileContent, "INFOTEXT");
      ReadMoreText = ReadSectionFromInfoFile(stringInfofileContent, "READMORE");
    }

    /// <summary>
    /// A value runs from the end of "[TAG]" to the next '[' or to the end of the text, and is
    /// trimmed. "[VERSION] 2.1 [KB_SIZE]" yields "2.1". READMORE always reads to the end, so it may
    /// contain brackets, but any tags after it become part of its text. Other sections cannot
    /// contain '['.
    /// </summary>
    private string ReadSectionFromInfoFile(string stringInfofileContent, string section)
    {
      // The tag is upper-cased and matched ordinally, so tags in the file must be upper case.
      var sectionTag = string.Format("[{0}]", section.Trim().ToUpper());
      var sectionStart = stringInfofileContent.IndexOf(sectionTag, StringComparison.Ordinal);
      if (sectionStart < 0)
      {
        return string.Empty;
      }
      sectionStart += sectionTag.Length;
      int nextIndexOfStartChar = -1;
      if (!sectionTag.Equals("[READMORE]"))
      {
        nextIndexOfStartChar = stringInfofileContent.IndexOf("[", sectionStart, StringComparison.Ordinal); //Find next tag char
      }
      var sSection = nextIndexOfStartChar > -1
                       ? stringInfofileContent.Substring(sectionStart, nextIndexOfStartChar - sectionStart)
                       : stringInfofileContent.Substring(sectionStart);
      return sSection.Trim();
    }

    /// <summary>
    /// The percentage, size and age labels and the progress strip are toggled together; title and
    /// content stay visible.
    /// </summary>
    private void SetControlLabelsVisibility()
    {
      labelPerc.Visible = _controlLabelsVisible;
      labelInfoSize.Visible = _controlLabelsVisible;
      labelInfoDays.Visible = _controlLabelsVisible;
      ProgressStrip.Visible = _controlLabelsVisible;
    }

    #endregion
  }
}
