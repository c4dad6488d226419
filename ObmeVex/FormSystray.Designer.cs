namespace ObmeVex
{
    partial class FormSystray
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSystray));
            this.label1 = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.TrayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cMnuSYRETIAWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnuSep01 = new System.Windows.Forms.ToolStripSeparator();
            this.cMnuShowUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnuProductDownloads = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnuSep02 = new System.Windows.Forms.ToolStripSeparator();
            this.cMnuNewsMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnuSYRETIAContact = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnuShowAdvertise = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnuSep03 = new System.Windows.Forms.ToolStripSeparator();
            this.cMnuUserSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnuQuitTray = new System.Windows.Forms.ToolStripMenuItem();
            this.TrayContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(250, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "This form is not in Use (Carrier dummy for Systray)";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipTitle = "SYRETIA Control Center 2016";
            this.notifyIcon1.ContextMenuStrip = this.TrayContextMenu;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "SYRETIA Control Center 2016";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon1_MouseClick);
            // 
            // TrayContextMenu
            // 
            this.TrayContextMenu.BackColor = System.Drawing.Color.White;
            this.TrayContextMenu.BackgroundImage = global::ObmeVex.Properties.Resources.CtrlCtrMENU;
            this.TrayContextMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.TrayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cMnuSYRETIAWeb,
            this.cMnuSep01,
            this.cMnuShowUpdates,
            this.cMnuProductDownloads,
            this.cMnuSep02,
            this.cMnuNewsMessages,
            this.cMnuSYRETIAContact,
            this.cMnuShowAdvertise,
            this.cMnuSep03,
            this.cMnuUserSettings,
            this.cMnuQuitTray});
            this.TrayContextMenu.Name = "contextMenuStrip1";
            this.TrayContextMenu.Size = new System.Drawing.Size(224, 253);
            this.TrayContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.TrayContextMenu_ItemClicked);
            // 
            // cMnuSYRETIAWeb
            // 
            this.cMnuSYRETIAWeb.BackColor = System.Drawing.Color.White;
            this.cMnuSYRETIAWeb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.cMnuSYRETIAWeb.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cMnuSYRETIAWeb.ForeColor = System.Drawing.Color.SteelBlue;
            this.cMnuSYRETIAWeb.Margin = new System.Windows.Forms.Padding(0, 30, 0, -3);
            this.cMnuSYRETIAWeb.Name = "cMnuSYRETIAWeb";
            this.cMnuSYRETIAWeb.Size = new System.Drawing.Size(223, 22);
            this.cMnuSYRETIAWeb.Text = "Website openen";
            // 
            // cMnuSep01
            // 
            this.cMnuSep01.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.cMnuSep01.Name = "cMnuSep01";
            this.cMnuSep01.Size = new System.Drawing.Size(220, 6);
            // 
            // cMnuShowUpdates
            // 
            this.cMnuShowUpdates.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cMnuShowUpdates.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cMnuShowUpdates.Name = "cMnuShowUpdates";
            this.cMnuShowUpdates.Size = new System.Drawing.Size(223, 22);
            this.cMnuShowUpdates.Text = "Controleren op updates";
            // 
            // cMnuProductDownloads
            // 
            this.cMnuProductDownloads.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cMnuProductDownloads.Name = "cMnuProductDownloads";
            this.cMnuProductDownloads.Size = new System.Drawing.Size(223, 22);
            this.cMnuProductDownloads.Text = "SYRETIA Product downloads";
            // 
            // cMnuSep02
            // 
            this.cMnuSep02.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.cMnuSep02.Name = "cMnuSep02";
            this.cMnuSep02.Size = new System.Drawing.Size(220, 6);
            // 
            // cMnuNewsMessages
            // 
            this.cMnuNewsMessages.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cMnuNewsMessages.Name = "cMnuNewsMessages";
            this.cMnuNewsMessages.Padding = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.cMnuNewsMessages.Size = new System.Drawing.Size(223, 24);
            this.cMnuNewsMessages.Text = "Nieuwsberichten weergeven";
            // 
            // cMnuSYRETIAContact
            // 
            this.cMnuSYRETIAContact.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cMnuSYRETIAContact.Name = "cMnuSYRETIAContact";
            this.cMnuSYRETIAContact.Padding = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.cMnuSYRETIAContact.Size = new System.Drawing.Size(223, 24);
            this.cMnuSYRETIAContact.Text = "Contact Informatie";
            // 
            // cMnuShowAdvertise
            // 
            this.cMnuShowAdvertise.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cMnuShowAdvertise.Name = "cMnuShowAdvertise";
            this.cMnuShowAdvertise.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.cMnuShowAdvertise.Size = new System.Drawing.Size(223, 23);
            this.cMnuShowAdvertise.Text = "Advertentie weergeven";
            // 
            // cMnuSep03
            // 
            this.cMnuSep03.Name = "cMnuSep03";
            this.cMnuSep03.Size = new System.Drawing.Size(220, 6);
            // 
            // cMnuUserSettings
            // 
            this.cMnuUserSettings.BackColor = System.Drawing.Color.White;
            this.cMnuUserSettings.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cMnuUserSettings.Image = global::ObmeVex.Properties.Resources.UserSettings_16;
            this.cMnuUserSettings.Name = "cMnuUserSettings";
            this.cMnuUserSettings.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.cMnuUserSettings.Size = new System.Drawing.Size(223, 25);
            this.cMnuUserSettings.Text = "Instellingen";
            // 
            // cMnuQuitTray
            // 
            this.cMnuQuitTray.BackColor = System.Drawing.Color.White;
            this.cMnuQuitTray.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cMnuQuitTray.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.cMnuQuitTray.Name = "cMnuQuitTray";
            this.cMnuQuitTray.Size = new System.Drawing.Size(223, 22);
            this.cMnuQuitTray.Text = "Taakbalkmenu afsluiten";
            // 
            // FormSystray
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(276, 30);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSystray";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SYRETIA Group Systray Application";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSystray_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSystray_FormClosed);
            this.Load += new System.EventHandler(this.FormSystray_Load);
            this.TrayContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip TrayContextMenu;
        private System.Windows.Forms.ToolStripMenuItem cMnuShowUpdates;
        private System.Windows.Forms.ToolStripMenuItem cMnuUserSettings;
        private System.Windows.Forms.ToolStripMenuItem cMnuShowAdvertise;
        private System.Windows.Forms.ToolStripSeparator cMnuSep01;
        private System.Windows.Forms.ToolStripMenuItem cMnuSYRETIAWeb;
        private System.Windows.Forms.ToolStripMenuItem cMnuQuitTray;
        private System.Windows.Forms.ToolStripSeparator cMnuSep02;
        private System.Windows.Forms.ToolStripMenuItem cMnuSYRETIAContact;
        internal System.Windows.Forms.ToolStripMenuItem cMnuNewsMessages;
        private System.Windows.Forms.ToolStripSeparator cMnuSep03;
        private System.Windows.Forms.ToolStripMenuItem cMnuProductDownloads;
        public System.Windows.Forms.NotifyIcon notifyIcon1;
    }
}
