namespace UCtrlCenter
{
    partial class FormCtrlCenter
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
            this.menuStripTop = new System.Windows.Forms.MenuStrip();
            this.menuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWebsite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.tsButtonUpdates = new System.Windows.Forms.ToolStripButton();
            this.tsButtonProducts = new System.Windows.Forms.ToolStripButton();
            this.tsButtonSYRETIANews = new System.Windows.Forms.ToolStripButton();
            this.tsButtonContact = new System.Windows.Forms.ToolStripButton();
            this.tsButtonAdmin = new System.Windows.Forms.ToolStripButton();
            this.labelInfoAdminLocked = new System.Windows.Forms.Label();
            this.panelContent = new System.Windows.Forms.Panel();
            this.menuStripTop.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripTop
            // 
            this.menuStripTop.BackColor = System.Drawing.Color.White;
            this.menuStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSettings,
            this.menuItemWebsite});
            this.menuStripTop.Location = new System.Drawing.Point(0, 0);
            this.menuStripTop.Name = "menuStripTop";
            this.menuStripTop.Size = new System.Drawing.Size(632, 24);
            this.menuStripTop.TabIndex = 0;
            // 
            // menuItemSettings
            // 
            this.menuItemSettings.Name = "menuItemSettings";
            this.menuItemSettings.Text = "Instellingen";
            this.menuItemSettings.Click += new System.EventHandler(this.MenuItemSettings_Click);
            // 
            // menuItemWebsite
            // 
            this.menuItemWebsite.Name = "menuItemWebsite";
            this.menuItemWebsite.Text = "Website";
            this.menuItemWebsite.Click += new System.EventHandler(this.MenuItemWebsite_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.BackColor = System.Drawing.Color.White;
            this.toolStripMain.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsButtonUpdates,
            this.tsButtonProducts,
            this.tsButtonSYRETIANews,
            this.tsButtonContact,
            this.tsButtonAdmin});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.toolStripMain.Size = new System.Drawing.Size(632, 31);
            this.toolStripMain.TabIndex = 1;
            // 
            // tsButtonUpdates
            // 
            this.tsButtonUpdates.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonUpdates.Image = global::UCtrlCenter.Properties.Resources.Lock_16;
            this.tsButtonUpdates.Name = "tsButtonUpdates";
            this.tsButtonUpdates.Tag = UCtrlCenter.SubForms.ContentForm.Updates;
            this.tsButtonUpdates.Text = "Software updates";
            this.tsButtonUpdates.Click += new System.EventHandler(this.ToolbarButton_Click);
            // 
            // tsButtonProducts
            // 
            this.tsButtonProducts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonProducts.Image = global::UCtrlCenter.Properties.Resources.Lock_16;
            this.tsButtonProducts.Name = "tsButtonProducts";
            this.tsButtonProducts.Tag = UCtrlCenter.SubForms.ContentForm.Products;
            this.tsButtonProducts.Text = "Product downloads";
            this.tsButtonProducts.Click += new System.EventHandler(this.ToolbarButton_Click);
            // 
            // tsButtonSYRETIANews
            // 
            this.tsButtonSYRETIANews.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonSYRETIANews.Image = global::UCtrlCenter.Properties.Resources.Lock_16;
            this.tsButtonSYRETIANews.Name = "tsButtonSYRETIANews";
            this.tsButtonSYRETIANews.Tag = UCtrlCenter.SubForms.ContentForm.SYRETIANews;
            this.tsButtonSYRETIANews.Text = "SYRETIA Nieuws";
            this.tsButtonSYRETIANews.Click += new System.EventHandler(this.ToolbarButton_Click);
            // 
            // tsButtonContact
            // 
            this.tsButtonContact.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonContact.Image = global::UCtrlCenter.Properties.Resources.Lock_16;
            this.tsButtonContact.Name = "tsButtonContact";
            this.tsButtonContact.Tag = UCtrlCenter.SubForms.ContentForm.Contact;
            this.tsButtonContact.Text = "Contact";
            this.tsButtonContact.Click += new System.EventHandler(this.ToolbarButton_Click);
            // 
            // tsButtonAdmin
            // 
            this.tsButtonAdmin.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonAdmin.Image = global::UCtrlCenter.Properties.Resources.Admin_16;
            this.tsButtonAdmin.Name = "tsButtonAdmin";
            this.tsButtonAdmin.Tag = UCtrlCenter.SubForms.ContentForm.AdminSettings;
            this.tsButtonAdmin.Text = "Beheer";
            this.tsButtonAdmin.Click += new System.EventHandler(this.ToolbarButton_Click);
            // 
            // labelInfoAdminLocked
            // 
            this.labelInfoAdminLocked.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfoAdminLocked.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.labelInfoAdminLocked.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.labelInfoAdminLocked.Name = "labelInfoAdminLocked";
            this.labelInfoAdminLocked.Text = "Deze pagina is door uw beheerder vergrendeld ...";
            this.labelInfoAdminLocked.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelInfoAdminLocked.Visible = false;
            // 
            // panelContent
            // 
            this.panelContent.BackColor = System.Drawing.Color.White;
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Name = "panelContent";
            this.panelContent.TabIndex = 2;
            // 
            // FormCtrlCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(632, 589);
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.labelInfoAdminLocked);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripTop);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainMenuStrip = this.menuStripTop;
            this.MinimumSize = new System.Drawing.Size(648, 628);
            this.Name = "FormCtrlCenter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SYRETIA Control Center";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCtrlCenter_FormClosed);
            this.Load += new System.EventHandler(this.FormCtrlCenter_Load);
            this.menuStripTop.ResumeLayout(false);
            this.menuStripTop.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.MenuStrip menuStripTop;
        internal System.Windows.Forms.ToolStripMenuItem menuItemSettings;
        internal System.Windows.Forms.ToolStripMenuItem menuItemWebsite;
        internal System.Windows.Forms.ToolStrip toolStripMain;
        internal System.Windows.Forms.ToolStripButton tsButtonUpdates;
        internal System.Windows.Forms.ToolStripButton tsButtonProducts;
        internal System.Windows.Forms.ToolStripButton tsButtonSYRETIANews;
        internal System.Windows.Forms.ToolStripButton tsButtonContact;
        internal System.Windows.Forms.ToolStripButton tsButtonAdmin;
        internal System.Windows.Forms.Label labelInfoAdminLocked;
        internal System.Windows.Forms.Panel panelContent;
    }
}
