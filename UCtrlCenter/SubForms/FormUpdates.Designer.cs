namespace UCtrlCenter.SubForms
{
    partial class FormUpdates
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
            this.panelBase = new System.Windows.Forms.Panel();
            this.panelUControls = new System.Windows.Forms.Panel();
            this.LabelInfo = new System.Windows.Forms.Label();
            this.pictureBoxWait = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.panelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWait)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBase.BackColor = System.Drawing.Color.Transparent;
            this.panelBase.Controls.Add(this.panelUControls);
            this.panelBase.Controls.Add(this.LabelInfo);
            this.panelBase.Controls.Add(this.pictureBoxWait);
            this.panelBase.Location = new System.Drawing.Point(14, 10);
            this.panelBase.Margin = new System.Windows.Forms.Padding(0);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new System.Drawing.Size(590, 514);
            this.panelBase.TabIndex = 0;
            this.panelBase.SizeChanged += new System.EventHandler(this.PanelBase_SizeChanged);
            // 
            // panelUControls
            // 
            this.panelUControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelUControls.Location = new System.Drawing.Point(0, 3);
            this.panelUControls.Name = "panelUControls";
            this.panelUControls.Size = new System.Drawing.Size(590, 10);
            this.panelUControls.TabIndex = 1;
            this.panelUControls.MouseEnter += new System.EventHandler(this.PanelUControls_MouseEnter);
            // 
            // LabelInfo
            // 
            this.LabelInfo.AutoSize = true;
            this.LabelInfo.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            this.LabelInfo.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.LabelInfo.Location = new System.Drawing.Point(18, 51);
            this.LabelInfo.Name = "LabelInfo";
            this.LabelInfo.TabIndex = 2;
            this.LabelInfo.Text = "Er zijn momenteel geen SYRETIA-updates beschikbaar ...";
            this.LabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelInfo.UseMnemonic = false;
            this.LabelInfo.Visible = false;
            // 
            // pictureBoxWait
            // 
            this.pictureBoxWait.Image = global::UCtrlCenter.Properties.Resources.Busy32;
            this.pictureBoxWait.Location = new System.Drawing.Point(66, 16);
            this.pictureBoxWait.Name = "pictureBoxWait";
            this.pictureBoxWait.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxWait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxWait.TabIndex = 3;
            this.pictureBoxWait.TabStop = false;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(615, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 534);
            this.vScrollBar1.TabIndex = 4;
            this.vScrollBar1.Visible = false;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.VScrollBar1_ValueChanged);
            // 
            // FormUpdates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(632, 534);
            this.Controls.Add(this.panelBase);
            this.Controls.Add(this.vScrollBar1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormUpdates";
            this.Text = "Software Updates";
            this.Load += new System.EventHandler(this.FormUpdates_Load);
            this.panelBase.ResumeLayout(false);
            this.panelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWait)).EndInit();
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.Panel panelBase;
        internal System.Windows.Forms.Panel panelUControls;
        internal System.Windows.Forms.Label LabelInfo;
        internal System.Windows.Forms.PictureBox pictureBoxWait;
        internal System.Windows.Forms.VScrollBar vScrollBar1;
    }
}
