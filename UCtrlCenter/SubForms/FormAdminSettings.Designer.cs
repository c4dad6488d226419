namespace UCtrlCenter.SubForms
{
    partial class FormAdminSettings
    {
        System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.labelInfotext01 = new System.Windows.Forms.Label();
            this.labelTitle01 = new System.Windows.Forms.Label();
            this.textBoxLoginName = new System.Windows.Forms.TextBox();
            this.labelTitle02 = new System.Windows.Forms.Label();
            this.textBoxCompanyID = new System.Windows.Forms.TextBox();
            this.labelTitle03 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelTitle04 = new System.Windows.Forms.Label();
            this.textBoxPasswordVerify = new System.Windows.Forms.TextBox();
            this.labelTitle05 = new System.Windows.Forms.Label();
            this.textBoxEmailAddress = new System.Windows.Forms.TextBox();
            this.buttonLock = new System.Windows.Forms.Button();
            this.buttonSettingOpen = new System.Windows.Forms.Button();
            this.buttonSettingSave = new System.Windows.Forms.Button();
            this.buttonEmailOpen1 = new System.Windows.Forms.Button();
            this.panelCommit01 = new System.Windows.Forms.Panel();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.labelInfotext03 = new System.Windows.Forms.Label();
            this.checkBoxTab01 = new System.Windows.Forms.CheckBox();
            this.checkBoxTab02 = new System.Windows.Forms.CheckBox();
            this.checkBoxTab03 = new System.Windows.Forms.CheckBox();
            this.checkBoxTab04 = new System.Windows.Forms.CheckBox();
            this.checkBoxActivate = new System.Windows.Forms.CheckBox();
            this.textBoxServerPath = new System.Windows.Forms.TextBox();
            this.buttonExecuteSettings = new System.Windows.Forms.Button();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.panelCommit02 = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.panelMain = new System.Windows.Forms.Panel();
            this.labelHeadTitle02 = new System.Windows.Forms.Label();
            this.labelLogin01 = new System.Windows.Forms.Label();
            this.textBoxLoginName2 = new System.Windows.Forms.TextBox();
            this.labelLogin02 = new System.Windows.Forms.Label();
            this.textBoxCompanyID2 = new System.Windows.Forms.TextBox();
            this.labelLogin03 = new System.Windows.Forms.Label();
            this.textBoxPassword2 = new System.Windows.Forms.TextBox();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.buttonEmailOpen2 = new System.Windows.Forms.Button();
            this.panelLogin = new System.Windows.Forms.Panel();
            this.labelHeadTitle05 = new System.Windows.Forms.Label();
            this.labelInfotext04 = new System.Windows.Forms.Label();
            this.labelSendMail01 = new System.Windows.Forms.Label();
            this.textBoxEmailAddressSentTo = new System.Windows.Forms.TextBox();
            this.buttonEmailSend = new System.Windows.Forms.Button();
            this.buttonEmailCancel = new System.Windows.Forms.Button();
            this.panelSendMail = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // labelInfotext01
            // 
            this.labelInfotext01.Location = new System.Drawing.Point(15, 12);
            this.labelInfotext01.Name = "labelInfotext01";
            this.labelInfotext01.Size = new System.Drawing.Size(585, 150);
            // 
            // labelTitle01
            // 
            this.labelTitle01.AutoSize = true;
            this.labelTitle01.Location = new System.Drawing.Point(15, 178);
            this.labelTitle01.Name = "labelTitle01";
            this.labelTitle01.Text = "Loginnaam";
            // 
            // textBoxLoginName
            // 
            this.textBoxLoginName.Location = new System.Drawing.Point(180, 175);
            this.textBoxLoginName.Name = "textBoxLoginName";
            this.textBoxLoginName.Size = new System.Drawing.Size(260, 21);
            this.textBoxLoginName.TabIndex = 0;
            // 
            // labelTitle02
            // 
            this.labelTitle02.AutoSize = true;
            this.labelTitle02.Location = new System.Drawing.Point(15, 208);
            this.labelTitle02.Name = "labelTitle02";
            this.labelTitle02.Text = "Bedrijfs-ID";
            // 
            // textBoxCompanyID
            // 
            this.textBoxCompanyID.Location = new System.Drawing.Point(180, 205);
            this.textBoxCompanyID.Name = "textBoxCompanyID";
            this.textBoxCompanyID.Size = new System.Drawing.Size(260, 21);
            this.textBoxCompanyID.TabIndex = 1;
            // 
            // labelTitle03
            // 
            this.labelTitle03.AutoSize = true;
            this.labelTitle03.Location = new System.Drawing.Point(15, 238);
            this.labelTitle03.Name = "labelTitle03";
            this.labelTitle03.Text = "Wachtwoord";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(180, 235);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(260, 21);
            this.textBoxPassword.TabIndex = 2;
            // 
            // labelTitle04
            // 
            this.labelTitle04.AutoSize = true;
            this.labelTitle04.Location = new System.Drawing.Point(15, 268);
            this.labelTitle04.Name = "labelTitle04";
            this.labelTitle04.Text = "Wachtwoord verificatie";
            // 
            // textBoxPasswordVerify
            // 
            this.textBoxPasswordVerify.Location = new System.Drawing.Point(180, 265);
            this.textBoxPasswordVerify.Name = "textBoxPasswordVerify";
            this.textBoxPasswordVerify.PasswordChar = '*';
            this.textBoxPasswordVerify.Size = new System.Drawing.Size(260, 21);
            this.textBoxPasswordVerify.TabIndex = 3;
            // 
            // labelTitle05
            // 
            this.labelTitle05.AutoSize = true;
            this.labelTitle05.Location = new System.Drawing.Point(15, 298);
            this.labelTitle05.Name = "labelTitle05";
            this.labelTitle05.Text = "Emailadres";
            // 
            // textBoxEmailAddress
            // 
            this.textBoxEmailAddress.Location = new System.Drawing.Point(180, 295);
            this.textBoxEmailAddress.Name = "textBoxEmailAddress";
            this.textBoxEmailAddress.Size = new System.Drawing.Size(260, 21);
            this.textBoxEmailAddress.TabIndex = 4;
            // 
            // buttonLock
            // 
            this.buttonLock.BackColor = System.Drawing.Color.White;
            this.buttonLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLock.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonLock.Location = new System.Drawing.Point(8, 8);
            this.buttonLock.Name = "buttonLock";
            this.buttonLock.Size = new System.Drawing.Size(190, 29);
            this.buttonLock.TabIndex = 5;
            this.buttonLock.Text = "Werkstation Lock activeren";
            this.buttonLock.UseVisualStyleBackColor = false;
            this.buttonLock.Click += new System.EventHandler(this.ButtonLock_Click);
            // 
            // buttonSettingOpen
            // 
            this.buttonSettingOpen.BackColor = System.Drawing.Color.White;
            this.buttonSettingOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSettingOpen.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonSettingOpen.Location = new System.Drawing.Point(204, 8);
            this.buttonSettingOpen.Name = "buttonSettingOpen";
            this.buttonSettingOpen.Size = new System.Drawing.Size(120, 29);
            this.buttonSettingOpen.TabIndex = 6;
            this.buttonSettingOpen.Text = "Sjabloon openen";
            this.buttonSettingOpen.UseVisualStyleBackColor = false;
            this.buttonSettingOpen.Click += new System.EventHandler(this.ButtonSettingOpen_Click);
            // 
            // buttonSettingSave
            // 
            this.buttonSettingSave.BackColor = System.Drawing.Color.White;
            this.buttonSettingSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSettingSave.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonSettingSave.Location = new System.Drawing.Point(330, 8);
            this.buttonSettingSave.Name = "buttonSettingSave";
            this.buttonSettingSave.Size = new System.Drawing.Size(120, 29);
            this.buttonSettingSave.TabIndex = 7;
            this.buttonSettingSave.Text = "Sjabloon opslaan";
            this.buttonSettingSave.UseVisualStyleBackColor = false;
            this.buttonSettingSave.Click += new System.EventHandler(this.ButtonSettingSave_Click);
            // 
            // buttonEmailOpen1
            // 
            this.buttonEmailOpen1.BackColor = System.Drawing.Color.White;
            this.buttonEmailOpen1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEmailOpen1.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonEmailOpen1.Location = new System.Drawing.Point(456, 8);
            this.buttonEmailOpen1.Name = "buttonEmailOpen1";
            this.buttonEmailOpen1.Size = new System.Drawing.Size(130, 29);
            this.buttonEmailOpen1.TabIndex = 8;
            this.buttonEmailOpen1.Text = "Account vergeten?";
            this.buttonEmailOpen1.UseVisualStyleBackColor = false;
            this.buttonEmailOpen1.Click += new System.EventHandler(this.ButtonEmailOpen_Click);
            // 
            // panelCommit01
            // 
            this.panelCommit01.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCommit01.Size = new System.Drawing.Size(596, 45);
            this.panelCommit01.Controls.Add(this.buttonLock);
            this.panelCommit01.Controls.Add(this.buttonSettingOpen);
            this.panelCommit01.Controls.Add(this.buttonSettingSave);
            this.panelCommit01.Controls.Add(this.buttonEmailOpen1);
            this.panelCommit01.Name = "panelCommit01";
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Text = "Administrator";
            this.tabPage1.Controls.Add(this.labelInfotext01);
            this.tabPage1.Controls.Add(this.labelTitle01);
            this.tabPage1.Controls.Add(this.labelTitle02);
            this.tabPage1.Controls.Add(this.labelTitle03);
            this.tabPage1.Controls.Add(this.labelTitle04);
            this.tabPage1.Controls.Add(this.labelTitle05);
            this.tabPage1.Controls.Add(this.textBoxLoginName);
            this.tabPage1.Controls.Add(this.textBoxCompanyID);
            this.tabPage1.Controls.Add(this.textBoxPassword);
            this.tabPage1.Controls.Add(this.textBoxPasswordVerify);
            this.tabPage1.Controls.Add(this.textBoxEmailAddress);
            this.tabPage1.Controls.Add(this.panelCommit01);
            this.tabPage1.Name = "tabPage1";
            // 
            // labelInfotext03
            // 
            this.labelInfotext03.Location = new System.Drawing.Point(15, 12);
            this.labelInfotext03.Name = "labelInfotext03";
            this.labelInfotext03.Size = new System.Drawing.Size(585, 60);
            // 
            // checkBoxTab01
            // 
            this.checkBoxTab01.AutoSize = true;
            this.checkBoxTab01.Location = new System.Drawing.Point(18, 85);
            this.checkBoxTab01.Name = "checkBoxTab01";
            this.checkBoxTab01.TabIndex = 0;
            this.checkBoxTab01.Text = "Pagina 'Software updates' vergrendelen";
            // 
            // checkBoxTab02
            // 
            this.checkBoxTab02.AutoSize = true;
            this.checkBoxTab02.Location = new System.Drawing.Point(18, 111);
            this.checkBoxTab02.Name = "checkBoxTab02";
            this.checkBoxTab02.TabIndex = 1;
            this.checkBoxTab02.Text = "Pagina 'Product downloads' vergrendelen";
            // 
            // checkBoxTab03
            // 
            this.checkBoxTab03.AutoSize = true;
            this.checkBoxTab03.Location = new System.Drawing.Point(18, 137);
            this.checkBoxTab03.Name = "checkBoxTab03";
            this.checkBoxTab03.TabIndex = 2;
            this.checkBoxTab03.Text = "Pagina 'SYRETIA Nieuws' vergrendelen";
            // 
            // checkBoxTab04
            // 
            this.checkBoxTab04.AutoSize = true;
            this.checkBoxTab04.Location = new System.Drawing.Point(18, 163);
            this.checkBoxTab04.Name = "checkBoxTab04";
            this.checkBoxTab04.TabIndex = 3;
            this.checkBoxTab04.Text = "Pagina 'Contact' vergrendelen";
            // 
            // checkBoxActivate
            // 
            this.checkBoxActivate.AutoSize = true;
            this.checkBoxActivate.Location = new System.Drawing.Point(18, 200);
            this.checkBoxActivate.Name = "checkBoxActivate";
            this.checkBoxActivate.TabIndex = 4;
            this.checkBoxActivate.Text = "Serverpad activeren";
            // 
            // textBoxServerPath
            // 
            this.textBoxServerPath.Location = new System.Drawing.Point(180, 198);
            this.textBoxServerPath.Name = "textBoxServerPath";
            this.textBoxServerPath.Size = new System.Drawing.Size(260, 21);
            this.textBoxServerPath.TabIndex = 5;
            // 
            // buttonExecuteSettings
            // 
            this.buttonExecuteSettings.BackColor = System.Drawing.Color.White;
            this.buttonExecuteSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExecuteSettings.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonExecuteSettings.Location = new System.Drawing.Point(8, 8);
            this.buttonExecuteSettings.Name = "buttonExecuteSettings";
            this.buttonExecuteSettings.Size = new System.Drawing.Size(160, 29);
            this.buttonExecuteSettings.TabIndex = 6;
            this.buttonExecuteSettings.Text = "Wijziging toepassen";
            this.buttonExecuteSettings.UseVisualStyleBackColor = false;
            this.buttonExecuteSettings.Click += new System.EventHandler(this.ButtonExecuteSettings_Click);
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.BackColor = System.Drawing.Color.White;
            this.buttonUnlock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUnlock.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonUnlock.Location = new System.Drawing.Point(174, 8);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Size = new System.Drawing.Size(190, 29);
            this.buttonUnlock.TabIndex = 7;
            this.buttonUnlock.Text = "Werkstation Lock opheffen";
            this.buttonUnlock.UseVisualStyleBackColor = false;
            this.buttonUnlock.Click += new System.EventHandler(this.ButtonUnlock_Click);
            // 
            // panelCommit02
            // 
            this.panelCommit02.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCommit02.Size = new System.Drawing.Size(596, 45);
            this.panelCommit02.Controls.Add(this.buttonExecuteSettings);
            this.panelCommit02.Controls.Add(this.buttonUnlock);
            this.panelCommit02.Name = "panelCommit02";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Text = "Control Center Beheer";
            this.tabPage2.Controls.Add(this.labelInfotext03);
            this.tabPage2.Controls.Add(this.checkBoxTab01);
            this.tabPage2.Controls.Add(this.checkBoxTab02);
            this.tabPage2.Controls.Add(this.checkBoxTab03);
            this.tabPage2.Controls.Add(this.checkBoxTab04);
            this.tabPage2.Controls.Add(this.checkBoxActivate);
            this.tabPage2.Controls.Add(this.textBoxServerPath);
            this.tabPage2.Controls.Add(this.panelCommit02);
            this.tabPage2.Name = "tabPage2";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 0;
            // 
            // panelMain
            // 
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Padding = new System.Windows.Forms.Padding(10);
            this.panelMain.Size = new System.Drawing.Size(632, 534);
            this.panelMain.Controls.Add(this.tabControl1);
            this.panelMain.Name = "panelMain";
            // 
            // labelHeadTitle02
            // 
            this.labelHeadTitle02.AutoSize = true;
            this.labelHeadTitle02.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeadTitle02.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.labelHeadTitle02.Location = new System.Drawing.Point(30, 30);
            this.labelHeadTitle02.Name = "labelHeadTitle02";
            this.labelHeadTitle02.Text = "SYRETIA Control Center - Administrator login";
            // 
            // labelLogin01
            // 
            this.labelLogin01.AutoSize = true;
            this.labelLogin01.Location = new System.Drawing.Point(30, 80);
            this.labelLogin01.Name = "labelLogin01";
            this.labelLogin01.Text = "Loginnaam of emailadres";
            // 
            // textBoxLoginName2
            // 
            this.textBoxLoginName2.Location = new System.Drawing.Point(200, 77);
            this.textBoxLoginName2.Name = "textBoxLoginName2";
            this.textBoxLoginName2.Size = new System.Drawing.Size(260, 21);
            this.textBoxLoginName2.TabIndex = 0;
            // 
            // labelLogin02
            // 
            this.labelLogin02.AutoSize = true;
            this.labelLogin02.Location = new System.Drawing.Point(30, 110);
            this.labelLogin02.Name = "labelLogin02";
            this.labelLogin02.Text = "Bedrijfs-ID";
            // 
            // textBoxCompanyID2
            // 
            this.textBoxCompanyID2.Location = new System.Drawing.Point(200, 107);
            this.textBoxCompanyID2.Name = "textBoxCompanyID2";
            this.textBoxCompanyID2.Size = new System.Drawing.Size(260, 21);
            this.textBoxCompanyID2.TabIndex = 1;
            // 
            // labelLogin03
            // 
            this.labelLogin03.AutoSize = true;
            this.labelLogin03.Location = new System.Drawing.Point(30, 140);
            this.labelLogin03.Name = "labelLogin03";
            this.labelLogin03.Text = "Wachtwoord";
            // 
            // textBoxPassword2
            // 
            this.textBoxPassword2.Location = new System.Drawing.Point(200, 137);
            this.textBoxPassword2.Name = "textBoxPassword2";
            this.textBoxPassword2.PasswordChar = '*';
            this.textBoxPassword2.Size = new System.Drawing.Size(260, 21);
            this.textBoxPassword2.TabIndex = 2;
            // 
            // buttonLogin
            // 
            this.buttonLogin.BackColor = System.Drawing.Color.White;
            this.buttonLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLogin.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonLogin.Location = new System.Drawing.Point(200, 175);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(120, 29);
            this.buttonLogin.TabIndex = 3;
            this.buttonLogin.Text = "Inloggen";
            this.buttonLogin.UseVisualStyleBackColor = false;
            this.buttonLogin.Click += new System.EventHandler(this.ButtonLogin_Click);
            // 
            // buttonEmailOpen2
            // 
            this.buttonEmailOpen2.BackColor = System.Drawing.Color.White;
            this.buttonEmailOpen2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEmailOpen2.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonEmailOpen2.Location = new System.Drawing.Point(326, 175);
            this.buttonEmailOpen2.Name = "buttonEmailOpen2";
            this.buttonEmailOpen2.Size = new System.Drawing.Size(134, 29);
            this.buttonEmailOpen2.TabIndex = 4;
            this.buttonEmailOpen2.Text = "Account vergeten?";
            this.buttonEmailOpen2.UseVisualStyleBackColor = false;
            this.buttonEmailOpen2.Click += new System.EventHandler(this.ButtonEmailOpen_Click);
            // 
            // panelLogin
            // 
            this.panelLogin.Location = new System.Drawing.Point(0, 0);
            this.panelLogin.Size = new System.Drawing.Size(632, 534);
            this.panelLogin.Controls.Add(this.labelHeadTitle02);
            this.panelLogin.Controls.Add(this.labelLogin01);
            this.panelLogin.Controls.Add(this.textBoxLoginName2);
            this.panelLogin.Controls.Add(this.labelLogin02);
            this.panelLogin.Controls.Add(this.textBoxCompanyID2);
            this.panelLogin.Controls.Add(this.labelLogin03);
            this.panelLogin.Controls.Add(this.textBoxPassword2);
            this.panelLogin.Controls.Add(this.buttonLogin);
            this.panelLogin.Controls.Add(this.buttonEmailOpen2);
            this.panelLogin.Name = "panelLogin";
            // 
            // labelHeadTitle05
            // 
            this.labelHeadTitle05.AutoSize = true;
            this.labelHeadTitle05.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.labelHeadTitle05.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.labelHeadTitle05.Location = new System.Drawing.Point(30, 30);
            this.labelHeadTitle05.Name = "labelHeadTitle05";
            // 
            // labelInfotext04
            // 
            this.labelInfotext04.Location = new System.Drawing.Point(30, 65);
            this.labelInfotext04.Name = "labelInfotext04";
            this.labelInfotext04.Size = new System.Drawing.Size(560, 70);
            // 
            // labelSendMail01
            // 
            this.labelSendMail01.AutoSize = true;
            this.labelSendMail01.Location = new System.Drawing.Point(30, 148);
            this.labelSendMail01.Name = "labelSendMail01";
            this.labelSendMail01.Text = "Emailadres";
            // 
            // textBoxEmailAddressSentTo
            // 
            this.textBoxEmailAddressSentTo.Location = new System.Drawing.Point(200, 145);
            this.textBoxEmailAddressSentTo.Name = "textBoxEmailAddressSentTo";
            this.textBoxEmailAddressSentTo.Size = new System.Drawing.Size(260, 21);
            this.textBoxEmailAddressSentTo.TabIndex = 0;
            this.textBoxEmailAddressSentTo.TextChanged += new System.EventHandler(this.TextBoxEmailAddressSentTo_TextChanged);
            // 
            // buttonEmailSend
            // 
            this.buttonEmailSend.BackColor = System.Drawing.Color.White;
            this.buttonEmailSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEmailSend.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonEmailSend.Location = new System.Drawing.Point(200, 183);
            this.buttonEmailSend.Name = "buttonEmailSend";
            this.buttonEmailSend.Size = new System.Drawing.Size(120, 29);
            this.buttonEmailSend.TabIndex = 1;
            this.buttonEmailSend.Text = "Verzenden";
            this.buttonEmailSend.UseVisualStyleBackColor = false;
            this.buttonEmailSend.Click += new System.EventHandler(this.ButtonEmailSend_Click);
            // 
            // buttonEmailCancel
            // 
            this.buttonEmailCancel.BackColor = System.Drawing.Color.White;
            this.buttonEmailCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEmailCancel.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonEmailCancel.Location = new System.Drawing.Point(326, 183);
            this.buttonEmailCancel.Name = "buttonEmailCancel";
            this.buttonEmailCancel.Size = new System.Drawing.Size(120, 29);
            this.buttonEmailCancel.TabIndex = 2;
            this.buttonEmailCancel.Text = "Annuleren";
            this.buttonEmailCancel.UseVisualStyleBackColor = false;
            this.buttonEmailCancel.Click += new System.EventHandler(this.ButtonEmailCancel_Click);
            // 
            // panelSendMail
            // 
            this.panelSendMail.BackColor = System.Drawing.Color.White;
            this.panelSendMail.Location = new System.Drawing.Point(0, 0);
            this.panelSendMail.Size = new System.Drawing.Size(632, 534);
            this.panelSendMail.Controls.Add(this.labelHeadTitle05);
            this.panelSendMail.Controls.Add(this.labelInfotext04);
            this.panelSendMail.Controls.Add(this.labelSendMail01);
            this.panelSendMail.Controls.Add(this.textBoxEmailAddressSentTo);
            this.panelSendMail.Controls.Add(this.buttonEmailSend);
            this.panelSendMail.Controls.Add(this.buttonEmailCancel);
            this.panelSendMail.Name = "panelSendMail";
            // 
            // FormAdminSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(632, 534);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelLogin);
            this.Controls.Add(this.panelSendMail);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormAdminSettings";
            this.Text = "Administrator";
            this.Load += new System.EventHandler(this.FormAdminSettings_Load);
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.Label labelInfotext01;
        internal System.Windows.Forms.Label labelTitle01;
        internal System.Windows.Forms.TextBox textBoxLoginName;
        internal System.Windows.Forms.Label labelTitle02;
        internal System.Windows.Forms.TextBox textBoxCompanyID;
        internal System.Windows.Forms.Label labelTitle03;
        internal System.Windows.Forms.TextBox textBoxPassword;
        internal System.Windows.Forms.Label labelTitle04;
        internal System.Windows.Forms.TextBox textBoxPasswordVerify;
        internal System.Windows.Forms.Label labelTitle05;
        internal System.Windows.Forms.TextBox textBoxEmailAddress;
        internal System.Windows.Forms.Button buttonLock;
        internal System.Windows.Forms.Button buttonSettingOpen;
        internal System.Windows.Forms.Button buttonSettingSave;
        internal System.Windows.Forms.Button buttonEmailOpen1;
        internal System.Windows.Forms.Panel panelCommit01;
        internal System.Windows.Forms.TabPage tabPage1;
        internal System.Windows.Forms.Label labelInfotext03;
        internal System.Windows.Forms.CheckBox checkBoxTab01;
        internal System.Windows.Forms.CheckBox checkBoxTab02;
        internal System.Windows.Forms.CheckBox checkBoxTab03;
        internal System.Windows.Forms.CheckBox checkBoxTab04;
        internal System.Windows.Forms.CheckBox checkBoxActivate;
        internal System.Windows.Forms.TextBox textBoxServerPath;
        internal System.Windows.Forms.Button buttonExecuteSettings;
        internal System.Windows.Forms.Button buttonUnlock;
        internal System.Windows.Forms.Panel panelCommit02;
        internal System.Windows.Forms.TabPage tabPage2;
        internal System.Windows.Forms.TabControl tabControl1;
        internal System.Windows.Forms.Panel panelMain;
        internal System.Windows.Forms.Label labelHeadTitle02;
        internal System.Windows.Forms.Label labelLogin01;
        internal System.Windows.Forms.TextBox textBoxLoginName2;
        internal System.Windows.Forms.Label labelLogin02;
        internal System.Windows.Forms.TextBox textBoxCompanyID2;
        internal System.Windows.Forms.Label labelLogin03;
        internal System.Windows.Forms.TextBox textBoxPassword2;
        internal System.Windows.Forms.Button buttonLogin;
        internal System.Windows.Forms.Button buttonEmailOpen2;
        internal System.Windows.Forms.Panel panelLogin;
        internal System.Windows.Forms.Label labelHeadTitle05;
        internal System.Windows.Forms.Label labelInfotext04;
        internal System.Windows.Forms.Label labelSendMail01;
        internal System.Windows.Forms.TextBox textBoxEmailAddressSentTo;
        internal System.Windows.Forms.Button buttonEmailSend;
        internal System.Windows.Forms.Button buttonEmailCancel;
        internal System.Windows.Forms.Panel panelSendMail;
    }
}
