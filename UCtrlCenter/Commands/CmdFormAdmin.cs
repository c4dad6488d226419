/*
 * Backs the administrator settings form that locks this workstation's control center. The lock is
 * the existence of the packages folder, which carries a deny rule for Everyone. Inside that
 * folder, Packages.inf holds a binary-serialized Administrator with the toolbar lock flags and a
 * server path. Load and save lift the folder protection, read or write the file, and restore the
 * protection in a finally block. Credentials are checked or registered through SQLCommands and can
 * be exported to or imported from .icca templates, whose fields are encrypted with CRijndael under
 * a random token kept in the same file. The checkbox state is pushed onto the main window's
 * toolbar, so _formCtrlCenter must be set (by InitializeLoginForm or a menu-lock call with a form)
 * before anything reaches AdminSettings_HandleControlCenterMenuLocks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using UCtrlCenter.SubForms;
using UShared.Objects;
using UShared.Runtime;
using UShared.Security;

namespace UCtrlCenter.Commands
{
    // ============================================================================================
    // Namespace:       UCtrlCenter.Commands
    // Class:           CmdFormAdmin.cs
    // Description:     Handle all the administrator form related actions
    // ============================================================================================
    internal class CmdFormAdmin
    {
        // ======================================================================
        // [01] Form dependencies
        // ======================================================================
        private readonly FormAdminSettings _formAdminSettings;
        /// <summary>
        /// Main window whose toolbar buttons, content panel and locked label this class toggles. It
        /// is set once by InitializeLoginForm, and it is replaced whenever
        /// AdminSettings_HandleControlCenterMenuLocks receives a non-null form.
        /// </summary>
        private FormCtrlCenter _formCtrlCenter                          = null;
        // ======================================================================

        // ======================================================================
        // [02] Dialog messages
        // ======================================================================
        private readonly string _infoTextGetAccount                     = "Voer hier het emailadres van uw beheerder in. Indien er een beheerdersaccount bestaat met dit emailadres, worden de gegevens naar het opgegeven emailadres verzonden. Het kan enige minuten duren voordat u dit bericht ontvangt ...";
        /// <summary>
        /// Tab 1 help text, written in both lock states; SetTabPages_Controls_State only changes
        /// whether its label is enabled.
        /// </summary>
        private readonly string _infoTextTab01A                         = "Om het 'SYRETIA Control Center' op dit werkstation te beschermen tegen het ongeoorloofd uitvoeren van SYRETIA-downloads en updates, voert u de beheerder inloggegevens zo volledig mogelijk in en drukt u op de knop 'Werkstation Lock activeren' ...\r\n\r\nNa het activeren van deze 'Administrator'-module zal het 'SYRETIA Control Center' op dit werkstation worden 'gelocked' en kunt u de instellingen op de volgende pagina 'Control Center Beheer' configureren. De downloads en installaties van SYRETIA-applicaties kunnen daarna alleen door beheerders of volgens configuratie worden uitgevoerd.\r\n\r\nVoer het 'beheerder'-emailadres correct in. Dit emailadres kan worden gebruikt als 'inlognaam' en/of wordt uitsluitend gebruikt wanneer u de 'unlock'-gegevens bent verloren.";
        /// <summary>
        /// Shown on tab 2 while unlocked (state true), telling the user to activate the lock on tab
        /// 1 first.
        /// </summary>
        private readonly string _infoTextTab02A                         = "Om de instellingen op deze pagina te kunnen toepassen dient u eerst de ICC 'Werkstation lock' te activeren! Hiervoor gaat u terug naar de 'Administrator'-pagina (tabblad 1) en drukt u op de knop 'Werkstation Lock activeren' ...";
        /// <summary>
        /// Shown on tab 2 while locked (state false), when the settings on that page can be
        /// applied.
        /// </summary>
        private readonly string _infoTextTab02B                         = "Op deze pagina wijzigt u de 'Werkstation lock'-instellingen voor het 'SYRETIA Control Center' ...\r\nIndien gereed drukt u op de onderstaande knop 'Wijziging toepassen' ...";
        // ======================================================================

        // ======================================================================
        // [03] Constructor
        // ======================================================================
        internal CmdFormAdmin(FormAdminSettings formAdminSettings)
        {
            // Every control read or written by this class goes through this form, so it must be
            // the live settings form.
            _formAdminSettings = formAdminSettings;
        }
        // ======================================================================

        // ======================================================================
        // [04] Administrator login form related methods
        // ======================================================================
        internal bool InitializeLoginForm(FormCtrlCenter formControlCenter)
        {
            // Only the first non-null form is kept; later calls with another form do not replace
            // it.
            if (_formCtrlCenter == null)
            { _formCtrlCenter = formControlCenter;}

            // All three panels are hidden and docked to fill the same area, so they overlay each
            // other and exactly one is made visible below.
            _formAdminSettings.panelLogin.Visible       = false;
            _formAdminSettings.panelLogin.Dock =          DockStyle.Fill;
            _formAdminSettings.panelLogin.BorderStyle =   BorderStyle.None;

            _formAdminSettings.panelMain.Visible        = false;
            _formAdminSettings.panelMain.Dock =           DockStyle.Fill;
            _formAdminSettings.panelMain.BorderStyle =    BorderStyle.None;

            _formAdminSettings.panelSendMail.Visible    = false;
            _formAdminSettings.panelSendMail.Dock =       DockStyle.Fill;
            _formAdminSettings.panelSendMail.BorderStyle=BorderStyle.None;

            // The folder's existence is the lock flag. Locked: inputs are disabled, the login
            // panel is shown, and the result is true. Unlocked: inputs are enabled and cleared,
            // the main panel is shown, and the result is false. The unlocked branch reaches
            // AdminSettings_HandleControlCenterMenuLocks, which needs _formCtrlCenter assigned
            // above.
            if (Directory.Exists(UPathInfo.PackagesPath.FullName))
            { SetTabPages_Controls_State(false); _formAdminSettings.panelLogin.Visible = true;  return true;  }
            else
            { SetTabPages_Controls_State(true);  _formAdminSettings.panelMain.Visible  = true;  return false; }

        }
        // ======================================================================


        // ======================================================================
        // [05] Button handling events
        // ======================================================================
        internal Administrator AdminConsoleSettings_Load()
        {
            // The same fixed file name inside the packages folder is written by
            // AdminConsoleSettings_Save and deleted with the folder by
            // FileSystem_LockFolder_Remove.
            string pathName = Path.Combine(UPathInfo.PackagesPath.FullName, "Packages.inf");

            // No folder means not locked. The method returns null without touching any access
            // rules.
            if (!Directory.Exists(UPathInfo.PackagesPath.FullName)) { return null; }

            // The deny rule is lifted first so the file can be opened. The helper shows its own
            // error and does not throw, so the try below still runs.
            FileSystem_LockFolder_RemoveSecurity(UPathInfo.PackagesPath.FullName);

            Administrator retVal;

            try
            {
                // Returning from inside the try still runs the finally, so a missing file also
                // gets the folder re-locked.
                if (!File.Exists(pathName))
                { return null;  }

                using (var inputStream = File.Open(pathName, FileMode.Open))
                {
                    IFormatter binaryFormatter = new BinaryFormatter();
                    // The binder limits which types the stream may create. A disallowed type
                    // throws SerializationException from Deserialize, which the inner catch turns
                    // into null.
                    binaryFormatter.Binder = new AdministratorBinder();

                    try
                    {
                        // The "as" cast yields null when the root is a different allowed type.
                        // Callers therefore get null for a missing folder, a missing file, an
                        // unreadable stream or a wrong root type alike.
                        retVal = binaryFormatter.Deserialize(inputStream) as Administrator;
                    }
                    catch
                    { return null; }
                }
            }
            finally
            {
                // The lock is restored on every path, after the file stream has been disposed by
                // the using block.
                FileSystem_LockFolder_AddSecurity(UPathInfo.PackagesPath.FullName);
            }
            // retVal is assigned on every path that reaches here, because each path that does not
            // assign it returns early.
            return retVal;
        }

        /// <summary>
        /// Does nothing when the workstation is unlocked, because there is no folder to hold the
        /// file.
        /// </summary>
        internal void AdminConsoleSettings_Save(Administrator admin)
        {
            if (!Directory.Exists(UPathInfo.PackagesPath.FullName)) { return; }

            FileSystem_LockFolder_RemoveSecurity(UPathInfo.PackagesPath.FullName);

            try
            {
                // File.Create replaces any existing Packages.inf. A SerializationException during
                // the write is swallowed, and no message is shown.
                using (var outputStream = File.Create(Path.Combine(UPathInfo.PackagesPath.FullName, "Packages.inf")))
                {
                    // No binder is set because binding only applies when reading.
                    IFormatter binaryFormatter = new BinaryFormatter();

                    try { binaryFormatter.Serialize(outputStream, admin); }
                    catch (SerializationException) { }
                }
            }
            finally
            {
                // The deny rule is re-applied on every path, after the stream is closed, so the
                // file is not in use when permissions change.
                FileSystem_LockFolder_AddSecurity(UPathInfo.PackagesPath.FullName);
            }
        }

        /// <summary>
        /// For a section opened from the tray, the content panel shows only if that section's
        /// toolbar button is enabled; otherwise the locked label shows instead. This relies on the
        /// Enabled states set by AdminSettings_HandleControlCenterMenuLocks. Example: Products with
        /// CheckboxTab02 checked means the button is disabled, so panelContent is hidden and
        /// labelInfoAdminLocked is shown. Any other ContentForm value changes neither control.
        /// </summary>
        internal void AdminSettings_DisableContentPanelFromTrayCall(ContentForm contentForm)
        {
            switch (contentForm)
            {
                case ContentForm.Updates:
                    _formCtrlCenter.panelContent.Visible = _formCtrlCenter.tsButtonUpdates.Enabled;
                    _formCtrlCenter.labelInfoAdminLocked.Visible = !_formCtrlCenter.tsButtonUpdates.Enabled;
                    break;
                case ContentForm.Products:
                    _formCtrlCenter.panelContent.Visible = _formCtrlCenter.tsButtonProducts.Enabled;
                    _formCtrlCenter.labelInfoAdminLocked.Visible = !_formCtrlCenter.tsButtonProducts.Enabled;
                    break;
                case ContentForm.SYRETIANews:
                    _formCtrlCenter.panelContent.Visible = _formCtrlCenter.tsButtonSYRETIANews.Enabled;
                    _formCtrlCenter.labelInfoAdminLocked.Visible = !_formCtrlCenter.tsButtonSYRETIANews.Enabled;
                    break;
                case ContentForm.Contact:
                    _formCtrlCenter.panelContent.Visible = _formCtrlCenter.tsButtonContact.Enabled;
                    _formCtrlCenter.labelInfoAdminLocked.Visible = !_formCtrlCenter.tsButtonContact.Enabled;
                    break;
            }
        }

        /// <summary>
        /// A null admin, as AdminConsoleSettings_Load returns when unlocked or when reading fails,
        /// leaves the controls as they were. Only the console settings are copied; the credential
        /// boxes are untouched.
        /// </summary>
        internal void AdminSettings_FillTabPageSettings(Administrator admin)
        {
            if (admin == null) { return; }

            _formAdminSettings.checkBoxTab01.Checked = admin.ConsoleSettings.CheckboxTab01;
            _formAdminSettings.checkBoxTab02.Checked = admin.ConsoleSettings.CheckboxTab02;
            _formAdminSettings.checkBoxTab03.Checked = admin.ConsoleSettings.CheckboxTab03;
            _formAdminSettings.checkBoxTab04.Checked = admin.ConsoleSettings.CheckboxTab04;
            _formAdminSettings.checkBoxActivate.Checked = admin.ConsoleSettings.CheckboxActivate;
            _formAdminSettings.textBoxServerPath.Text = admin.ConsoleSettings.TextboxServerPath;
        }

        /// <summary>
        /// Applies the tab checkboxes to the main form's toolbar. A checked box locks its section:
        /// the button is disabled and also shows its (lock) image. Example: with CheckboxTab02
        /// checked, Products becomes disabled with ImageAndText, and the other buttons stay enabled
        /// with Text only, the style that SetFormControlCenterEnableState re-enables.
        /// </summary>
        internal Administrator AdminSettings_HandleControlCenterMenuLocks(Administrator admin = null, FormCtrlCenter formCtrlCenter = null)
        {
            // Unlike InitializeLoginForm, a non-null form passed here always replaces the stored
            // one.
            if (formCtrlCenter != null)
            { _formCtrlCenter = formCtrlCenter; }

            Administrator admin2 = admin;

            // When this instance has a settings form, a new Administrator built from its
            // checkboxes replaces the argument. The admin parameter therefore only counts when
            // _formAdminSettings is null. Only the server path is trimmed.
            if (_formAdminSettings != null)
            {
                admin2 = new Administrator();
                admin2.ConsoleSettings.CheckboxTab01 = _formAdminSettings.checkBoxTab01.Checked;
                admin2.ConsoleSettings.CheckboxTab02 = _formAdminSettings.checkBoxTab02.Checked;
                admin2.ConsoleSettings.CheckboxTab03 = _formAdminSettings.checkBoxTab03.Checked;
                admin2.ConsoleSettings.CheckboxTab04 = _formAdminSettings.checkBoxTab04.Checked;
                admin2.ConsoleSettings.CheckboxActivate = _formAdminSettings.checkBoxActivate.Checked;
                admin2.ConsoleSettings.TextboxServerPath = _formAdminSettings.textBoxServerPath.Text.Trim();
            }

            // Null is reached only without a settings form and without an admin argument; the
            // toolbar is then left unchanged.
            if (admin2 == null) { return null; }

            // Tab01 through Tab04 map in order to Updates, Products, News and Contact. Each flag
            // sets both the button's display style and its Enabled state.
            _formCtrlCenter.tsButtonUpdates.DisplayStyle = (admin2.ConsoleSettings.CheckboxTab01) ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            _formCtrlCenter.tsButtonUpdates.Enabled = !admin2.ConsoleSettings.CheckboxTab01;
            _formCtrlCenter.tsButtonProducts.DisplayStyle = (admin2.ConsoleSettings.CheckboxTab02) ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            _formCtrlCenter.tsButtonProducts.Enabled = !admin2.ConsoleSettings.CheckboxTab02;
            _formCtrlCenter.tsButtonSYRETIANews.DisplayStyle = (admin2.ConsoleSettings.CheckboxTab03) ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            _formCtrlCenter.tsButtonSYRETIANews.Enabled = !admin2.ConsoleSettings.CheckboxTab03;
            _formCtrlCenter.tsButtonContact.DisplayStyle = (admin2.ConsoleSettings.CheckboxTab04) ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            _formCtrlCenter.tsButtonContact.Enabled = !admin2.ConsoleSettings.CheckboxTab04;

            // The returned object carries the console settings applied above; its Credentials are
            // not filled from the form here.
            return admin2;
        }

        /// <summary>
        /// Builds an Administrator from the login panel boxes. The single login-name box fills both
        /// EmailAddress and LoginName, Token and UserID are "-1", and Locked is "False". It then
        /// asks SQLCommands whether the login matches.
        /// </summary>
        internal bool Credentials_SQLVerifyLogin()
        {
            Cursor.Current = Cursors.WaitCursor;

            Administrator admin = new Administrator();
            admin.Credentials.Token = "-1";
            admin.Credentials.UserID = "-1";
            // Values are trimmed here; SQLCommands trims them again before sending, as it does the
            // values registered by Credentials_SQLSaveCredentials.
            admin.Credentials.CompanyID = _formAdminSettings.textBoxCompanyID2.Text.Trim();
            admin.Credentials.EmailAddress = _formAdminSettings.textBoxLoginName2.Text.Trim();
            admin.Credentials.LoginName = _formAdminSettings.textBoxLoginName2.Text.Trim();
            admin.Credentials.Password = _formAdminSettings.textBoxPassword2.Text.Trim();
            admin.Credentials.Locked = "False";
            SQLCommands sqlCommands = new SQLCommands();

            // A match returns true. Otherwise one message box says the entered data is incorrect,
            // and the result is false.
            if (sqlCommands.Admin_SqlVerifyLogin(admin)) 
            { return true; }
            else
            {
                StringBuilder messageText = new StringBuilder();
                messageText.Append("De ingevoerde gegevens zijn niet correct!");

                MessageBox.Show(messageText.ToString(), "SYRETIA Control Center", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Registers the tab 1 credentials through SQLCommands. The input check runs first and
        /// shows its own message for the first problem it finds.
        /// </summary>
        internal bool Credentials_SQLSaveCredentials()
        {
            // ===========================================================================================
            // Check first if the credentials are entered partly or not at all!
            // ===========================================================================================
            if (!Credentials_CheckInputFields())
            { return false; }

            Cursor.Current = Cursors.WaitCursor;

            Administrator admin = new Administrator();
            // Token, UserID and Locked are sent empty.
            admin.Credentials.Token = "";
            admin.Credentials.UserID = "";
            // The IsNullOrEmpty checks only turn a null Text into an empty string. SQLCommands trims
            // non-empty text before sending it.
            admin.Credentials.CompanyID = (!string.IsNullOrEmpty(_formAdminSettings.textBoxCompanyID.Text)) ? _formAdminSettings.textBoxCompanyID.Text : "";
            admin.Credentials.EmailAddress = (!string.IsNullOrEmpty(_formAdminSettings.textBoxEmailAddress.Text)) ? _formAdminSettings.textBoxEmailAddress.Text : "";
            admin.Credentials.LoginName = (!string.IsNullOrEmpty(_formAdminSettings.textBoxLoginName.Text)) ? _formAdminSettings.textBoxLoginName.Text : "";
            admin.Credentials.Password = (!string.IsNullOrEmpty(_formAdminSettings.textBoxPassword.Text)) ? _formAdminSettings.textBoxPassword.Text : "";
            admin.Credentials.Locked = "";
            SQLCommands sqlCommands = new SQLCommands();
            // ===========================================================================================
            int SQLReturnValue = sqlCommands.Admin_SqlUploadCredentials(admin);

            StringBuilder messageText = new StringBuilder();

            switch (SQLReturnValue)
            {
                case 1: // Administrator logged in ...
                    return true;

                case 2: // Administrator already exists
                    messageText.Append("Er is een reeds eerder ingevoerd account bekend met dit emailadres!\r\nControleer uw inloggegevens ...");
                    MessageBox.Show(messageText.ToString(), "SYRETIA Control Center", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;

                default:
                    messageText.Append("Er is een onbekend probleem opgetreden bij het opslaan van de gegevens!");
                    MessageBox.Show(messageText.ToString(), "SYRETIA Control Center", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
            }
        }

        /// <summary>
        /// Requests the account data for the typed email address. The outcome text goes into
        /// labelInfotext04 on the mail panel rather than into a message box, and the cursor is
        /// reset at the end.
        /// </summary>
        internal void Credentials_SQLSendForgottenEmail()
        {
            Cursor.Current = Cursors.WaitCursor;
            Administrator admin = new Administrator();
            admin.Credentials.EmailAddress = (!string.IsNullOrEmpty(_formAdminSettings.textBoxEmailAddressSentTo.Text)) ? _formAdminSettings.textBoxEmailAddressSentTo.Text : "";
            SQLCommands sqlCommands = new SQLCommands();
            StringBuilder messageText = new StringBuilder();

            // On success, Send is disabled and Cancel becomes "Ok", so the panel can only be
            // closed. On failure, only the title and text change and the buttons stay as they
            // were.
            if (sqlCommands.Admin_SqlSendMail(admin))
            {
                messageText.Append("Er is een email verzonden naar het opgegeven emailadres!\r\n");
                messageText.Append("Het kan enige minuten duren voor u dit bericht ontvangt ...");
                _formAdminSettings.labelHeadTitle05.Text = "SYRETIA Support - Accountgegevens verzonden";
                _formAdminSettings.buttonEmailSend.Enabled = false;
                _formAdminSettings.buttonEmailCancel.Text = "Ok";
            }
            else
            {
                _formAdminSettings.labelHeadTitle05.Text = "SYRETIA Support - Geen accountgegevens bekend";
                messageText.Append("Er is geen account gevonden met dit emailadres!\r\n");
                messageText.Append("Voer uw emailadres correct in of maak een nieuw account aan ...");
            }

            _formAdminSettings.labelInfotext04.Text = messageText.ToString();
            Cursor.Current = Cursors.Default;
        }

        internal void Credentials_Template_Load()
        {
            // ===========================================================================================
            // Set to focus on this form where we show the open file dialog
            // ===========================================================================================
            _formAdminSettings.tabControl1.Focus();
            // ===========================================================================================

            // ===========================================================================================
            // Now we can continue ...
            // ===========================================================================================
            OpenFileDialog myFileDialog = new OpenFileDialog();

            // Imports an .icca template written by Credentials_Template_Save into the tab 1
            // credential boxes and the console checkboxes.
            myFileDialog.Title = "Openen 'SYRETIA Control Center' Administrator instellingen";
            myFileDialog.InitialDirectory = @"::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
            myFileDialog.FileName = string.Empty;
            // The template extension is listed first, so it is the default filter, with all files
            // as the second choice.
            myFileDialog.Filter = "ICC Admin sjabloon (*.icca)|*.icca|Alle bestanden (*.*)|*.*";

            // A cancelled dialog leaves every field unchanged.
            if (myFileDialog.ShowDialog() != DialogResult.OK)
            { return; }

            // Opening the file is outside the try below, so an exception from File.Open reaches
            // the caller instead of the message box.
            using (var inputStream = File.Open(myFileDialog.FileName, FileMode.Open))
            {
                IFormatter binaryFormatter = new BinaryFormatter();
                // Same type restrictions as AdminConsoleSettings_Load, so a foreign type in the
                // file throws and ends in the message box below.
                binaryFormatter.Binder = new AdministratorBinder();

                try
                {
                    // A hard cast, unlike the "as" in AdminConsoleSettings_Load. An allowed root
                    // of another type throws InvalidCastException, which is caught below like a
                    // field that does not decrypt.
                    var admin = (Administrator)binaryFormatter.Deserialize(inputStream);

                    // Null here means the stream held a null root.
                    if (admin == null)
                    { return; }

                    // Each non-empty field is decrypted with the Token stored in the same file;
                    // empty fields stay empty. The password fills both password boxes, so the
                    // match check in Credentials_CheckInputFields passes. If a decryption throws,
                    // the catch shows the message, but boxes filled before the failing field keep
                    // their new text.
                    _formAdminSettings.textBoxCompanyID.Text        = (!string.IsNullOrEmpty(admin.Credentials.CompanyID))    ? CRijndael.Decrypt(admin.Credentials.CompanyID, admin.Credentials.Token)       : string.Empty;
                    _formAdminSettings.textBoxEmailAddress.Text     = (!string.IsNullOrEmpty(admin.Credentials.EmailAddress)) ? CRijndael.Decrypt(admin.Credentials.EmailAddress, admin.Credentials.Token)    : string.Empty;
                    _formAdminSettings.textBoxLoginName.Text        = (!string.IsNullOrEmpty(admin.Credentials.LoginName))    ? CRijndael.Decrypt(admin.Credentials.LoginName, admin.Credentials.Token)       : string.Empty;
                    _formAdminSettings.textBoxPassword.Text         = (!string.IsNullOrEmpty(admin.Credentials.Password))     ? CRijndael.Decrypt(admin.Credentials.Password, admin.Credentials.Token)        : string.Empty;
                    _formAdminSettings.textBoxPasswordVerify.Text   = (!string.IsNullOrEmpty(admin.Credentials.Password))     ? CRijndael.Decrypt(admin.Credentials.Password, admin.Credentials.Token)        : string.Empty;

                    // Console settings are stored unencrypted and copied as they are.
                    _formAdminSettings.checkBoxTab01.Checked                        = admin.ConsoleSettings.CheckboxTab01;
                    _formAdminSettings.checkBoxTab02.Checked                        = admin.ConsoleSettings.CheckboxTab02;
                    _formAdminSettings.checkBoxTab03.Checked                        = admin.ConsoleSettings.CheckboxTab03;
                    _formAdminSettings.checkBoxTab04.Checked                        = admin.ConsoleSettings.CheckboxTab04;
                    _formAdminSettings.checkBoxActivate.Checked                     = admin.ConsoleSettings.CheckboxActivate;
                    _formAdminSettings.textBoxServerPath.Text                       = admin.ConsoleSettings.TextboxServerPath;
                }
                catch (Exception)
                { MessageBox.Show("Het gekozen bestand is geen geldig ICC Admin sjabloon!", "Administrator template", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            }
        }

        internal void Credentials_Template_Save()
        {
            // ===========================================================================================
            // Set to focus on this form where we show the open file dialog and/or messages
            // ===========================================================================================
            _formAdminSettings.tabControl1.Focus();
            // ===========================================================================================

            // ===========================================================================================
            // Check first if the credentials are entered partly or not at all!
            // ===========================================================================================
            if (!Credentials_CheckInputFields())
            { return; }
            // ===========================================================================================

            // ===========================================================================================
            // Now we can continue ...
            // ===========================================================================================
            Administrator admin = new Administrator();

            // A fresh GUID without hyphens gives a 32-character hex token that is unique to this
            // file. It is stored unencrypted next to the values it encrypts, so
            // Credentials_Template_Load can decrypt them.
            admin.Credentials.Token =           Guid.NewGuid().ToString().Replace("-", string.Empty).Trim();
            admin.Credentials.UserID =          "-1";
            // Each non-empty text is encrypted exactly as typed, without trimming. Empty text
            // stays empty, so the loader skips decrypting it. The verify box is not stored,
            // because the loader copies the password into it.
            admin.Credentials.CompanyID =       (!string.IsNullOrEmpty(_formAdminSettings.textBoxCompanyID.Text))     ?   CRijndael.Encrypt(_formAdminSettings.textBoxCompanyID.Text, admin.Credentials.Token)        : "";
            admin.Credentials.EmailAddress =    (!string.IsNullOrEmpty(_formAdminSettings.textBoxEmailAddress.Text))  ?   CRijndael.Encrypt(_formAdminSettings.textBoxEmailAddress.Text, admin.Credentials.Token)     : "";
            admin.Credentials.LoginName =       (!string.IsNullOrEmpty(_formAdminSettings.textBoxLoginName.Text))     ?   CRijndael.Encrypt(_formAdminSettings.textBoxLoginName.Text, admin.Credentials.Token)        : "";
            admin.Credentials.Password =        (!string.IsNullOrEmpty(_formAdminSettings.textBoxPassword.Text))      ?   CRijndael.Encrypt(_formAdminSettings.textBoxPassword.Text, admin.Credentials.Token)         : "";
            admin.Credentials.Locked =          "False";  // Always account to not locked !!

            admin.ConsoleSettings.CheckboxTab01                     = _formAdminSettings.checkBoxTab01.Checked;
            admin.ConsoleSettings.CheckboxTab02                     = _formAdminSettings.checkBoxTab02.Checked;
            admin.ConsoleSettings.CheckboxTab03                     = _formAdminSettings.checkBoxTab03.Checked;
            admin.ConsoleSettings.CheckboxTab04                     = _formAdminSettings.checkBoxTab04.Checked;
            admin.ConsoleSettings.CheckboxActivate                  = _formAdminSettings.checkBoxActivate.Checked;
            // The server path is the only value trimmed before saving.
            admin.ConsoleSettings.TextboxServerPath                 = _formAdminSettings.textBoxServerPath.Text.Trim();

            SaveFileDialog myFileDialog = new SaveFileDialog();
            myFileDialog.Title = "Opslaan 'SYRETIA Control Center' Administrator instellingen";
            myFileDialog.InitialDirectory = @"::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
            // The suggested file name is the trimmed login name with every dot removed, plus
            // .icca. For example "admin.local" becomes "adminlocal.icca".
            myFileDialog.FileName = _formAdminSettings.textBoxLoginName.Text.Trim().Replace(".", "") + ".icca";
            myFileDialog.Filter = "ICC Admin sjabloon (*.icca)|*.icca|Alle bestanden (*.*)|*.*";

            // Cancelling after validation discards the object built above without writing
            // anything.
            if (myFileDialog.ShowDialog() != DialogResult.OK)
            { return; }

            // File.Create overwrites an existing file of that name. A SerializationException is
            // swallowed, so a failed write shows no message.
            using (var outputStream = File.Create(myFileDialog.FileName))
            {
                IFormatter binaryFormatter = new BinaryFormatter();

                try { binaryFormatter.Serialize(outputStream, admin); }
                catch (SerializationException) { }
            }
        }

        /// <summary>
        /// Turns the lock on. Creating the folder is what marks the workstation as locked (see
        /// InitializeLoginForm), and the deny rule is added after it exists. Any exception is
        /// shown to the user and leaves the form controls unchanged.
        /// </summary>
        internal void FileSystem_LockFolder_Create()
        {
            try
            {
                if (!Directory.Exists(UPathInfo.PackagesPath.FullName))
                { Directory.CreateDirectory(UPathInfo.PackagesPath.FullName); }

                // AddSecurity reports its own errors without throwing, so the steps below still
                // run if applying the rule fails.
                FileSystem_LockFolder_AddSecurity(UPathInfo.PackagesPath.FullName);

                // A reddish unlock button marks the locked state; FileSystem_LockFolder_Remove
                // sets it back to greenish.
                _formAdminSettings.buttonUnlock.BackColor = Color.FromArgb(255,220,220);
                // Disables the credential inputs and shows the unlock button. The typed values
                // stay, because fields are only cleared when the state is true.
                SetTabPages_Controls_State(false);
            }
            catch (Exception ex)
            { MessageBox.Show("Er is een onbekend probleem met het activeren van de instellingen!\r\n\r\nOorzaak: " + ex.Message, "SYRETIA Control Center", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }

        /// <summary>
        /// Turns the lock off by lifting the access rules, deleting the folder with its contents,
        /// and returning the form to the unlocked state. Any exception is swallowed, leaving the
        /// color and controls as they were with no message.
        /// </summary>
        internal void FileSystem_LockFolder_Remove()
        {
            try
            {
                FileSystem_LockFolder_RemoveSecurity(Path.Combine(UPathInfo.PackagesPath.FullName, "Packages.inf"));
                // The Everyone deny rule on the folder is removed before the recursive delete, so
                // that rule does not block the delete.
                FileSystem_LockFolder_RemoveSecurity(UPathInfo.PackagesPath.FullName);

                if (UPathInfo.PackagesPath.Exists)
                { Directory.Delete(UPathInfo.PackagesPath.FullName, true); }

                // SetTabPages_Controls_State(true) clears all fields and checkboxes and then
                // reapplies the toolbar locks from the cleared boxes, which re-enables all four
                // toolbar buttons.
                _formAdminSettings.buttonUnlock.BackColor = Color.FromArgb(220, 255, 220);
                SetTabPages_Controls_State(true);
            }
            catch { }
        }

        /// <summary>
        /// Hiding only hides the panel. Showing it also resets it to its starting state: title,
        /// help text, Send disabled, Cancel text restored (it may read "Ok" after a successful
        /// send), address box cleared, and the panel brought to the front with focus in the address
        /// box.
        /// </summary>
        internal void Switch_EmailPanel(bool visibility)
        {
            _formAdminSettings.panelSendMail.Visible = visibility;

            if (!visibility)
            { return; }

            _formAdminSettings.labelHeadTitle05.Text = "SYRETIA Support - Accountgegevens opvragen";
            _formAdminSettings.labelInfotext04.Text = _infoTextGetAccount;
            _formAdminSettings.buttonEmailSend.Enabled = false;
            _formAdminSettings.buttonEmailCancel.Text = "Annuleren";
            _formAdminSettings.textBoxEmailAddressSentTo.Clear();
            _formAdminSettings.panelSendMail.BringToFront();
            _formAdminSettings.textBoxEmailAddressSentTo.Focus();
            _formAdminSettings.textBoxEmailAddressSentTo.Select();
        }

        /// <summary>
        /// Used after a successful login: the main panel replaces the login and mail panels, and
        /// the unlock button is shown.
        /// </summary>
        internal void Switch_LoginPanels_On_Login()
        {
            _formAdminSettings.panelMain.Visible                = true;
            _formAdminSettings.panelSendMail.Visible    = false;
            _formAdminSettings.panelLogin.Visible               = false;
            _formAdminSettings.buttonUnlock.Visible             = true;
        }
        // ======================================================================

        // ======================================================================
        // [10] Business rule support methods
        // ======================================================================
        private bool Credentials_CheckInputFields()
        {
            StringBuilder messageText = new StringBuilder();

            try
            {
                if (string.IsNullOrEmpty(_formAdminSettings.textBoxLoginName.Text))
                {
                    _formAdminSettings.tabControl1.SelectedTab = _formAdminSettings.tabControl1.TabPages[0];
                    if (_formAdminSettings.textBoxLoginName.Enabled)    { _formAdminSettings.textBoxLoginName.Focus(); }
                    if (_formAdminSettings.textBoxLoginName.Enabled)    { _formAdminSettings.textBoxLoginName.Select(); }
                    messageText.Append("Het veld 'Loginnaam' vereist een verplichte invoer!");
                    MessageBox.Show(messageText.ToString(), "Administrator template", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if (string.IsNullOrEmpty(_formAdminSettings.textBoxPassword.Text))
                {
                    _formAdminSettings.tabControl1.SelectedTab = _formAdminSettings.tabControl1.TabPages[0];
                    if (_formAdminSettings.textBoxPassword.Enabled)     { _formAdminSettings.textBoxPassword.Focus(); }
                    if (_formAdminSettings.textBoxPassword.Enabled) { _formAdminSettings.textBoxPassword.Select(); }
                    messageText.Append("Het veld 'Wachtwoord' vereist een verplichte invoer!");
                    MessageBox.Show(messageText.ToString(), "Administrator template", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if (string.IsNullOrEmpty(_formAdminSettings.textBoxPasswordVerify.Text))
                {
                    _formAdminSettings.tabControl1.SelectedTab = _formAdminSettings.tabControl1.TabPages[0];
                    if (_formAdminSettings.textBoxPasswordVerify.Enabled)   { _formAdminSettings.textBoxPasswordVerify.Focus(); }
                    if (_formAdminSettings.textBoxPasswordVerify.Enabled)   { _formAdminSettings.textBoxPasswordVerify.Select(); }
                    messageText.Append("Het veld 'Wachtwoord verificatie' vereist een verplichte invoer!");
                    MessageBox.Show(messageText.ToString(), "Administrator template", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // string.Equals here is ordinal and case-sensitive, so "Abc" and "abc" do not
                // match.
                if (!_formAdminSettings.textBoxPassword.Text.Equals(_formAdminSettings.textBoxPasswordVerify.Text))
                {
                    _formAdminSettings.tabControl1.SelectedTab = _formAdminSettings.tabControl1.TabPages[0];
                    if (_formAdminSettings.textBoxPassword.Enabled) { _formAdminSettings.textBoxPassword.Focus(); }
                    if (_formAdminSettings.textBoxPassword.Enabled) { _formAdminSettings.textBoxPassword.Select(); }
                    messageText.Append("De ingevoerde wachtwoorden komen niet overeen!");
                    MessageBox.Show(messageText.ToString(), "Administrator template", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if (string.IsNullOrEmpty(_formAdminSettings.textBoxEmailAddress.Text))
                {
                    _formAdminSettings.tabControl1.SelectedTab = _formAdminSettings.tabControl1.TabPages[0];
                    if (_formAdminSettings.textBoxEmailAddress.Enabled) { _formAdminSettings.textBoxEmailAddress.Focus(); }
                    if (_formAdminSettings.textBoxEmailAddress.Enabled) { _formAdminSettings.textBoxEmailAddress.Select(); }
                    messageText.Append("Het veld 'Emailadres' vereist een verplichte invoer!");
                    MessageBox.Show(messageText.ToString(), "Administrator template", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception during the checks is reported with its message, and the result is
                // false.
                messageText.Clear();
                messageText.AppendLine("Er is een onbekend probleem met het verwerken van de gegevens!");
                messageText.AppendLine(string.Format("Oorzaak:  {0}", ex.Message));

                MessageBox.Show(messageText.ToString(), "Administrator template", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Locks a folder: blocks inherited rules, denies Everyone full control, and adds an allow
        /// rule for the Local SID. Does nothing if the folder does not exist.
        /// </summary>
        private void FileSystem_LockFolder_AddSecurity(string fullFolderPath)
        {
            if (!Directory.Exists(fullFolderPath)) { return; }

            StringBuilder messageText = new StringBuilder();

            try
            {
                DirectoryInfo dInfo     = new DirectoryInfo(fullFolderPath);
                DirectorySecurity dSec  = dInfo.GetAccessControl();

                // ===============================================================================================
                // Add !!
                // ===============================================================================================
                dSec.SetAccessRuleProtection(true, false);
                // ===============================================================================================

                // ===============================================================================================
                // Add DENY RULE
                // ===============================================================================================
                SecurityIdentifier allUserSid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                // WorldSid is the well-known Everyone group. Canonical ordering puts deny entries
                // before allow entries, so this rule is checked first.
                dSec.AddAccessRule(new FileSystemAccessRule(allUserSid, FileSystemRights.FullControl, AccessControlType.Deny));
                // The deny rule is written at once. dSec still holds it, so the second
                // SetAccessControl below writes both rules together.
                dInfo.SetAccessControl(dSec);

                // ===============================================================================================
                // Add ALLOW RULE
                // ===============================================================================================
                SecurityIdentifier localUserSid = new SecurityIdentifier(WellKnownSidType.LocalSid, null);
                // LocalSid is the well-known Local group SID. Its full-control allow rule is added
                // explicitly, because inherited rules were dropped above.
                dSec.AddAccessRule(new FileSystemAccessRule(localUserSid, FileSystemRights.FullControl, AccessControlType.Allow));
                dInfo.SetAccessControl(dSec);
                // ===============================================================================================

            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown, so callers such as the finally blocks in load
                // and save continue.
                messageText.Clear();
                messageText.Append("Er is een onbekend probleem met het activeren van de instellingen!\r\n\r\n");
                messageText.AppendLine("Oorzaak: " + ex.Message);
                MessageBox.Show(messageText.ToString(), "SYRETIA Control Center", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Undoes the folder lock: inheritance from the parent is turned back on, and every
        /// Everyone deny rule is removed. Does nothing if the path is not an existing directory.
        /// </summary>
        private void FileSystem_LockFolder_RemoveSecurity(string fullFolderPath)
        {
            if (!Directory.Exists(fullFolderPath)) { return; }

            StringBuilder messageText = new StringBuilder();

            try
            {
                DirectoryInfo dInfo     = new DirectoryInfo(fullFolderPath);
                DirectorySecurity dSec  = dInfo.GetAccessControl();

                // ===============================================================================================
                // Remove !!
                // ===============================================================================================
                dSec.SetAccessRuleProtection(false, false);
                // ===============================================================================================

                // ===============================================================================================
                // Remove DENY RULE
                // ===============================================================================================
                SecurityIdentifier allUserSid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                // RemoveAccessRuleAll removes every deny entry for Everyone, whatever its rights.
                // The explicit Local allow rule added by AddSecurity stays.
                dSec.RemoveAccessRuleAll(new FileSystemAccessRule(allUserSid, FileSystemRights.FullControl, AccessControlType.Deny));
                dInfo.SetAccessControl(dSec);
                // ===============================================================================================

            }
            catch (Exception ex)
            {
                // Like AddSecurity, failures are only shown in a message box.
                messageText.Clear();
                messageText.Append("Er is een probleem met het vrijgeven van het 'SYRETIA Control Center'!\r\n\r\n");
                messageText.AppendLine("Oorzaak: " + ex.Message);
                MessageBox.Show(messageText.ToString(), "SYRETIA Control Center", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// A true state means unlocked: credential inputs, lock, template and email-open buttons
        /// are enabled, execute-settings is disabled, and unlock is hidden. False reverses each of
        /// these. The commit panels are enabled in both states.
        /// </summary>
        private void SetTabPages_Controls_State(bool state)
        {
            _formAdminSettings.labelInfotext01.Text                = _infoTextTab01A;
            _formAdminSettings.labelInfotext01.Enabled             = state;
            _formAdminSettings.buttonLock.Enabled                  = state;
            _formAdminSettings.buttonSettingOpen.Enabled           = state;
            _formAdminSettings.buttonSettingSave.Enabled           = state;
            _formAdminSettings.buttonEmailOpen1.Enabled            = state;
            _formAdminSettings.buttonExecuteSettings.Enabled       = !state;
            _formAdminSettings.textBoxLoginName.Enabled            = state;
            _formAdminSettings.textBoxCompanyID.Enabled            = state;
            _formAdminSettings.textBoxPassword.Enabled             = state;
            _formAdminSettings.textBoxPasswordVerify.Enabled       = state;
            _formAdminSettings.textBoxEmailAddress.Enabled         = state;
            _formAdminSettings.labelTitle01.Enabled                = state;
            _formAdminSettings.labelTitle02.Enabled                = state;
            _formAdminSettings.labelTitle03.Enabled                = state;
            _formAdminSettings.labelTitle04.Enabled                = state;
            _formAdminSettings.labelTitle05.Enabled                = state;
            _formAdminSettings.buttonUnlock.Visible                = !state;
            _formAdminSettings.labelInfotext03.Text                = (state) ? _infoTextTab02A : _infoTextTab02B;
            _formAdminSettings.panelCommit01.Enabled               = true;
            _formAdminSettings.panelCommit02.Enabled               = true;

   
            // ===============================================================================================
            // When unlocked clear all the fields
            // ===============================================================================================
            if (!state) { return; }

            _formAdminSettings.textBoxLoginName.Clear();
            _formAdminSettings.textBoxCompanyID.Clear();
            _formAdminSettings.textBoxPassword.Clear();
            _formAdminSettings.textBoxPasswordVerify.Clear();
            _formAdminSettings.textBoxEmailAddress.Clear();
            _formAdminSettings.textBoxServerPath.Clear();

            _formAdminSettings.checkBoxTab01.Checked                    = false;
            _formAdminSettings.checkBoxTab02.Checked                    = false;
            _formAdminSettings.checkBoxTab03.Checked                    = false;
            _formAdminSettings.checkBoxTab04.Checked                    = false;
            _formAdminSettings.checkBoxActivate.Checked                 = false;

            // Called without arguments, the method builds its flags from the checkboxes just
            // cleared, so all four toolbar buttons become enabled with the Text style. This needs
            // _formCtrlCenter to be set already.
            AdminSettings_HandleControlCenterMenuLocks();
        }

        // ======================================================================
        // Restricts deserialization to the administrator data types
        // ======================================================================
        private sealed class AdministratorBinder : SerializationBinder
        {
            /// <summary>
            /// Called for each type name found in the stream. The type is resolved from the type
            /// and assembly names with throwOnError false, so an unknown type gives null. Unknown
            /// and disallowed types throw SerializationException, which stops the deserialization.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                if (type == null || !IsAllowed(type))
                { throw new SerializationException("Type not allowed: " + typeName); }

                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type, so Administrator[] and string[] pass. Every
            /// type in Administrator's assembly passes. Outside that assembly, only core-library
            /// types pass: primitives, enums, string, decimal, DateTime, TimeSpan and Guid. Generic
            /// types from System.Collections.Generic, or Nullable&lt;T&gt;, pass only if every type
            /// argument passes. For example, List&lt;string&gt; passes, while List&lt;Type&gt;
            /// fails because Type is not in the list.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray) { return IsAllowed(type.GetElementType()); }
                if (type.Assembly == typeof(Administrator).Assembly) { return true; }
                if (type.Assembly != typeof(object).Assembly) { return false; }

                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
                    type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid))
                { return true; }

                if (type.IsGenericType && (type.Namespace == "System.Collections.Generic" || type.GetGenericTypeDefinition() == typeof(Nullable<>)))
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument)) { return false; }
                    }
                    return true;
                }

                return false;
            }
        }
    }
}
// ======================================================================
