namespace UControls
{
  partial class UpdateInfoControl
  {
    private System.ComponentModel.IContainer components;
    internal System.Windows.Forms.Label labelTitle;
    internal System.Windows.Forms.Label labelContentText;
    internal System.Windows.Forms.Label labelInfoDays;
    internal System.Windows.Forms.Label labelInfoSize;
    internal System.Windows.Forms.PictureBox pictureBoxIcon;
    private System.Windows.Forms.ToolTip toolTip1;
    internal System.Windows.Forms.Label labelPerc;
    public System.Windows.Forms.Button buttonReadMore;
    public System.Windows.Forms.Button buttonUpdate;
    internal System.Windows.Forms.Panel ProgressStrip;
    internal System.Windows.Forms.Label LabelProgress;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem mnuReInstallUpdate;
    private System.Windows.Forms.ToolStripMenuItem mnuHideUpdate;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.labelTitle = new System.Windows.Forms.Label();
      this.labelContentText = new System.Windows.Forms.Label();
      this.labelInfoDays = new System.Windows.Forms.Label();
      this.labelInfoSize = new System.Windows.Forms.Label();
      this.buttonUpdate = new System.Windows.Forms.Button();
      this.buttonReadMore = new System.Windows.Forms.Button();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.labelPerc = new System.Windows.Forms.Label();
      this.ProgressStrip = new System.Windows.Forms.Panel();
      this.LabelProgress = new System.Windows.Forms.Label();
      this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
      this.mnuReInstallUpdate = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHideUpdate = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuStrip1.SuspendLayout();
      this.ProgressStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
      this.SuspendLayout();
      // 
      // labelTitle
      // 
      this.labelTitle.AutoSize = true;
      this.labelTitle.ContextMenuStrip = this.contextMenuStrip1;
      this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
      this.labelTitle.Location = new System.Drawing.Point(49, 14);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new System.Drawing.Size(125, 15);
      this.labelTitle.TabIndex = 0;
      this.labelTitle.Text = "Update package Title";
      this.labelTitle.UseMnemonic = false;
      this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxIcon_MouseDown);
      // 
      // labelContentText
      // 
      this.labelContentText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                          | System.Windows.Forms.AnchorStyles.Left)
                                                                         | System.Windows.Forms.AnchorStyles.Right)));
      this.labelContentText.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.labelContentText.Location = new System.Drawing.Point(14, 43);
      this.labelContentText.Name = "labelContentText";
      this.labelContentText.Size = new System.Drawing.Size(549, 62);
      this.labelContentText.TabIndex = 1;
      this.labelContentText.Text = "Place your content here ....";
      this.labelContentText.UseMnemonic = false;
      // 
      // labelInfoDays
      // 
      this.labelInfoDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.labelInfoDays.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelInfoDays.ForeColor = System.Drawing.Color.Gray;
      this.labelInfoDays.Location = new System.Drawing.Point(362, 117);
      this.labelInfoDays.Name = "labelInfoDays";
      this.labelInfoDays.Size = new System.Drawing.Size(206, 22);
      this.labelInfoDays.TabIndex = 4;
      this.labelInfoDays.Text = "0 days ago";
      this.labelInfoDays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.labelInfoDays.UseMnemonic = false;
      // 
      // labelInfoSize
      // 
      this.labelInfoSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelInfoSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelInfoSize.ForeColor = System.Drawing.Color.Gray;
      this.labelInfoSize.Location = new System.Drawing.Point(222, 117);
      this.labelInfoSize.Name = "labelInfoSize";
      this.labelInfoSize.Size = new System.Drawing.Size(257, 22);
      this.labelInfoSize.TabIndex = 5;
      this.labelInfoSize.Text = "0 Mb";
      this.labelInfoSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelInfoSize.UseMnemonic = false;
      // 
      // buttonUpdate
      // 
      this.buttonUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonUpdate.BackColor = System.Drawing.Color.FromArgb(100, 140, 180);
      this.buttonUpdate.FlatAppearance.BorderSize = 0;
      this.buttonUpdate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Teal;
      this.buttonUpdate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 192, 192);
      this.buttonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonUpdate.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold);
      this.buttonUpdate.ForeColor = System.Drawing.Color.White;
      this.buttonUpdate.Location = new System.Drawing.Point(115, 117);
      this.buttonUpdate.Name = "buttonUpdate";
      this.buttonUpdate.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
      this.buttonUpdate.Size = new System.Drawing.Size(100, 22);
      this.buttonUpdate.TabIndex = 6;
      this.buttonUpdate.Tag = "UPDATE";
      this.buttonUpdate.Text = "Update";
      this.buttonUpdate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.toolTip1.SetToolTip(this.buttonUpdate, "Update Downloaden & Installeren ...");
      this.buttonUpdate.UseCompatibleTextRendering = true;
      this.buttonUpdate.UseMnemonic = false;
      this.buttonUpdate.UseVisualStyleBackColor = false;
      this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
      // 
      // buttonReadMore
      // 
      this.buttonReadMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonReadMore.BackColor = System.Drawing.Color.Transparent;
      this.buttonReadMore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Teal;
      this.buttonReadMore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 192, 192);
      this.buttonReadMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonReadMore.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonReadMore.ForeColor = System.Drawing.Color.SteelBlue;
      this.buttonReadMore.Location = new System.Drawing.Point(16, 117);
      this.buttonReadMore.Margin = new System.Windows.Forms.Padding(0);
      this.buttonReadMore.Name = "buttonReadMore";
      this.buttonReadMore.Size = new System.Drawing.Size(100, 22);
      this.buttonReadMore.TabIndex = 7;
      this.buttonReadMore.Text = "Lees meer";
      this.buttonReadMore.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.toolTip1.SetToolTip(this.buttonReadMore, "Lees meer Informatie over deze Update ...");
      this.buttonReadMore.UseCompatibleTextRendering = true;
      this.buttonReadMore.UseMnemonic = false;
      this.buttonReadMore.UseVisualStyleBackColor = false;
      this.buttonReadMore.Click += new System.EventHandler(this.buttonReadMore_Click);
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.BackColor = System.Drawing.Color.White;
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mnuReInstallUpdate,
        this.mnuHideUpdate});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.ShowItemToolTips = false;
      this.contextMenuStrip1.Size = new System.Drawing.Size(253, 70);
      // 
      // labelPerc
      // 
      this.labelPerc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.labelPerc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelPerc.ForeColor = System.Drawing.Color.Gray;
      this.labelPerc.Location = new System.Drawing.Point(239, 7);
      this.labelPerc.Name = "labelPerc";
      this.labelPerc.Size = new System.Drawing.Size(223, 28);
      this.labelPerc.TabIndex = 9;
      this.labelPerc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.labelPerc.UseMnemonic = false;
      // 
      // ProgressStrip
      // 
      this.ProgressStrip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ProgressStrip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.ProgressStrip.Controls.Add(this.LabelProgress);
      this.ProgressStrip.Enabled = false;
      this.ProgressStrip.Location = new System.Drawing.Point(467, 13);
      this.ProgressStrip.Name = "ProgressStrip";
      this.ProgressStrip.Size = new System.Drawing.Size(100, 18);
      this.ProgressStrip.TabIndex = 10;
      // 
      // LabelProgress
      // 
      this.LabelProgress.BackColor = System.Drawing.Color.LimeGreen;
      this.LabelProgress.Dock = System.Windows.Forms.DockStyle.Left;
      this.LabelProgress.Location = new System.Drawing.Point(0, 0);
      this.LabelProgress.Name = "LabelProgress";
      this.LabelProgress.Size = new System.Drawing.Size(10, 16);
      this.LabelProgress.TabIndex = 0;
      // 
      // pictureBoxIcon
      // 
      this.pictureBoxIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.pictureBoxIcon.ContextMenuStrip = this.contextMenuStrip1;
      this.pictureBoxIcon.Image = global::UControls.Properties.Resources.BlueBox_24;
      this.pictureBoxIcon.Location = new System.Drawing.Point(16, 11);
      this.pictureBoxIcon.Name = "pictureBoxIcon";
      this.pictureBoxIcon.Size = new System.Drawing.Size(24, 24);
      this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBoxIcon.TabIndex = 3;
      this.pictureBoxIcon.TabStop = false;
      this.pictureBoxIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxIcon_MouseDown);
      // 
      // mnuReInstallUpdate
      // 
      this.mnuReInstallUpdate.Image = global::UControls.Properties.Resources.WriteDefault_22;
      this.mnuReInstallUpdate.Name = "mnuReInstallUpdate";
      this.mnuReInstallUpdate.Size = new System.Drawing.Size(252, 22);
      this.mnuReInstallUpdate.Text = "Deze update opnieuw installeren";
      this.mnuReInstallUpdate.Click += new System.EventHandler(this.mnuReInstallUpdate_Click);
      // 
      // mnuHideUpdate
      // 
      this.mnuHideUpdate.Image = global::UControls.Properties.Resources.NodeClear_22;
      this.mnuHideUpdate.Name = "mnuHideUpdate";
      this.mnuHideUpdate.Size = new System.Drawing.Size(252, 22);
      this.mnuHideUpdate.Text = "Deze update niet meer weergeven";
      this.mnuHideUpdate.Click += new System.EventHandler(this.mnuHideUpdate_Click);
      // 
      // UpdateInfoControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add(this.ProgressStrip);
      this.Controls.Add(this.labelPerc);
      this.Controls.Add(this.buttonReadMore);
      this.Controls.Add(this.buttonUpdate);
      this.Controls.Add(this.labelInfoSize);
      this.Controls.Add(this.labelInfoDays);
      this.Controls.Add(this.pictureBoxIcon);
      this.Controls.Add(this.labelContentText);
      this.Controls.Add(this.labelTitle);
      this.DoubleBuffered = true;
      this.MinimumSize = new System.Drawing.Size(450, 125);
      this.Name = "UpdateInfoControl";
      this.Size = new System.Drawing.Size(580, 150);
      this.contextMenuStrip1.ResumeLayout(false);
      this.ProgressStrip.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
