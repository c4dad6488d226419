namespace UCtrlCenter.SubForms
{
    partial class FormProducts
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
            this.components = new System.ComponentModel.Container();
            this.buttonRefreshList = new System.Windows.Forms.Button();
            this.panelBase = new System.Windows.Forms.Panel();
            this.splitContainerBase = new System.Windows.Forms.SplitContainer();
            this.flowLayoutPanelApps = new System.Windows.Forms.FlowLayoutPanel();
            this.panelURL = new System.Windows.Forms.Panel();
            this.panelPackControls = new System.Windows.Forms.Panel();
            this.labelPackageTitel = new System.Windows.Forms.Label();
            this.LabelInfo = new System.Windows.Forms.Label();
            this.pictureBoxWait = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonRestrictedDownLoad = new System.Windows.Forms.Button();
            this.panelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBase)).BeginInit();
            this.splitContainerBase.Panel1.SuspendLayout();
            this.splitContainerBase.Panel2.SuspendLayout();
            this.splitContainerBase.SuspendLayout();
            this.panelURL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWait)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonRefreshList
            // 
            this.buttonRefreshList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRefreshList.BackColor = System.Drawing.Color.White;
            this.buttonRefreshList.FlatAppearance.BorderSize = 0;
            this.buttonRefreshList.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(227, 235, 242);
            this.buttonRefreshList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRefreshList.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRefreshList.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonRefreshList.Location = new System.Drawing.Point(6, 498);
            this.buttonRefreshList.Name = "buttonRefreshList";
            this.buttonRefreshList.Size = new System.Drawing.Size(143, 29);
            this.buttonRefreshList.TabIndex = 13;
            this.buttonRefreshList.Text = "Productlijst vernieuwen";
            this.buttonRefreshList.UseVisualStyleBackColor = false;
            this.buttonRefreshList.Click += new System.EventHandler(this.ButtonRefreshList_Click);
            // 
            // panelBase
            // 
            this.panelBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBase.BackColor = System.Drawing.Color.Transparent;
            this.panelBase.Controls.Add(this.splitContainerBase);
            this.panelBase.Controls.Add(this.LabelInfo);
            this.panelBase.Controls.Add(this.pictureBoxWait);
            this.panelBase.Location = new System.Drawing.Point(3, 10);
            this.panelBase.Margin = new System.Windows.Forms.Padding(0);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new System.Drawing.Size(598, 472);
            this.panelBase.TabIndex = 12;
            this.panelBase.SizeChanged += new System.EventHandler(this.PanelBase_SizeChanged);
            // 
            // splitContainerBase
            // 
            this.splitContainerBase.BackColor = System.Drawing.Color.FromArgb(190, 207, 224);
            this.splitContainerBase.Location = new System.Drawing.Point(21, 84);
            this.splitContainerBase.Name = "splitContainerBase";
            // 
            // splitContainerBase.Panel1
            // 
            this.splitContainerBase.Panel1.Controls.Add(this.flowLayoutPanelApps);
            this.splitContainerBase.Panel1MinSize = 60;
            // 
            // splitContainerBase.Panel2
            // 
            this.splitContainerBase.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainerBase.Panel2.Controls.Add(this.panelURL);
            this.splitContainerBase.Panel2.Controls.Add(this.labelPackageTitel);
            this.splitContainerBase.Size = new System.Drawing.Size(552, 362);
            this.splitContainerBase.SplitterDistance = 60;
            this.splitContainerBase.SplitterWidth = 2;
            this.splitContainerBase.TabIndex = 12;
            // 
            // flowLayoutPanelApps
            // 
            this.flowLayoutPanelApps.AutoScroll = true;
            this.flowLayoutPanelApps.BackColor = System.Drawing.Color.FromArgb(227, 235, 242);
            this.flowLayoutPanelApps.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flowLayoutPanelApps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelApps.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelApps.Name = "flowLayoutPanelApps";
            this.flowLayoutPanelApps.Padding = new System.Windows.Forms.Padding(4, 10, 0, 0);
            this.flowLayoutPanelApps.Size = new System.Drawing.Size(60, 362);
            this.flowLayoutPanelApps.TabIndex = 3;
            this.flowLayoutPanelApps.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FlowLayoutPanelApps_MouseMove);
            // 
            // panelURL
            // 
            this.panelURL.BackColor = System.Drawing.Color.White;
            this.panelURL.Controls.Add(this.panelPackControls);
            this.panelURL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelURL.Location = new System.Drawing.Point(0, 45);
            this.panelURL.Name = "panelURL";
            this.panelURL.Size = new System.Drawing.Size(490, 317);
            this.panelURL.TabIndex = 6;
            // 
            // panelPackControls
            // 
            this.panelPackControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPackControls.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelPackControls.Location = new System.Drawing.Point(3, 0);
            this.panelPackControls.Name = "panelPackControls";
            this.panelPackControls.Size = new System.Drawing.Size(484, 44);
            this.panelPackControls.TabIndex = 0;
            // 
            // labelPackageTitel
            // 
            this.labelPackageTitel.AutoSize = true;
            this.labelPackageTitel.BackColor = System.Drawing.Color.White;
            this.labelPackageTitel.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelPackageTitel.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.labelPackageTitel.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.labelPackageTitel.Location = new System.Drawing.Point(0, 0);
            this.labelPackageTitel.Margin = new System.Windows.Forms.Padding(0);
            this.labelPackageTitel.Name = "labelPackageTitel";
            this.labelPackageTitel.Padding = new System.Windows.Forms.Padding(15, 15, 0, 15);
            this.labelPackageTitel.Size = new System.Drawing.Size(146, 45);
            this.labelPackageTitel.TabIndex = 3;
            this.labelPackageTitel.Text = "Beschikbare downloads";
            this.labelPackageTitel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelPackageTitel.UseMnemonic = false;
            // 
            // LabelInfo
            // 
            this.LabelInfo.AutoSize = true;
            this.LabelInfo.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            this.LabelInfo.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.LabelInfo.Location = new System.Drawing.Point(18, 51);
            this.LabelInfo.Name = "LabelInfo";
            this.LabelInfo.Size = new System.Drawing.Size(128, 13);
            this.LabelInfo.TabIndex = 8;
            this.LabelInfo.Text = "SYRETIA Product overzicht ...";
            this.LabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelInfo.UseMnemonic = false;
            this.LabelInfo.Resize += new System.EventHandler(this.LabelInfo_Resize);
            // 
            // pictureBoxWait
            // 
            this.pictureBoxWait.Image = global::UCtrlCenter.Properties.Resources.Busy32;
            this.pictureBoxWait.Location = new System.Drawing.Point(66, 16);
            this.pictureBoxWait.Name = "pictureBoxWait";
            this.pictureBoxWait.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxWait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxWait.TabIndex = 9;
            this.pictureBoxWait.TabStop = false;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(615, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 483);
            this.vScrollBar1.TabIndex = 11;
            this.vScrollBar1.Visible = false;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.VScrollBar1_ValueChanged);
            // 
            // buttonRestrictedDownLoad
            // 
            this.buttonRestrictedDownLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRestrictedDownLoad.BackColor = System.Drawing.Color.Transparent;
            this.buttonRestrictedDownLoad.FlatAppearance.BorderSize = 0;
            this.buttonRestrictedDownLoad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(227, 235, 242);
            this.buttonRestrictedDownLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRestrictedDownLoad.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRestrictedDownLoad.ForeColor = System.Drawing.Color.FromArgb(100, 140, 180);
            this.buttonRestrictedDownLoad.Location = new System.Drawing.Point(437, 498);
            this.buttonRestrictedDownLoad.Name = "buttonRestrictedDownLoad";
            this.buttonRestrictedDownLoad.Size = new System.Drawing.Size(181, 29);
            this.buttonRestrictedDownLoad.TabIndex = 14;
            this.buttonRestrictedDownLoad.Text = "Download via downloadcode";
            this.toolTip1.SetToolTip(this.buttonRestrictedDownLoad, "Product downloaden via persoonlijke downloadcode ...");
            this.buttonRestrictedDownLoad.UseVisualStyleBackColor = false;
            this.buttonRestrictedDownLoad.Click += new System.EventHandler(this.ButtonRestrictedDownLoad_Click);
            // 
            // FormProducts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(632, 534);
            this.Controls.Add(this.buttonRestrictedDownLoad);
            this.Controls.Add(this.buttonRefreshList);
            this.Controls.Add(this.panelBase);
            this.Controls.Add(this.vScrollBar1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormProducts";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 51);
            this.Text = "Product Downloads";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProducts_FormClosing);
            this.Load += new System.EventHandler(this.FormProducts_Load);
            this.Shown += new System.EventHandler(this.FormProducts_Shown);
            this.SizeChanged += new System.EventHandler(this.FormProducts_SizeChanged);
            this.panelBase.ResumeLayout(false);
            this.panelBase.PerformLayout();
            this.splitContainerBase.Panel1.ResumeLayout(false);
            this.splitContainerBase.Panel2.ResumeLayout(false);
            this.splitContainerBase.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBase)).EndInit();
            this.splitContainerBase.ResumeLayout(false);
            this.panelURL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWait)).EndInit();
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.Button buttonRefreshList;
        internal System.Windows.Forms.Panel panelBase;
        internal System.Windows.Forms.PictureBox pictureBoxWait;
        internal System.Windows.Forms.Label LabelInfo;
        internal System.Windows.Forms.VScrollBar vScrollBar1;
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanelApps;
        internal System.Windows.Forms.ToolTip toolTip1;
        internal System.Windows.Forms.Panel panelURL;
        internal System.Windows.Forms.Panel panelPackControls;
        internal System.Windows.Forms.Label labelPackageTitel;
        internal System.Windows.Forms.SplitContainer splitContainerBase;
        internal System.Windows.Forms.Button buttonRestrictedDownLoad;
    }
}
