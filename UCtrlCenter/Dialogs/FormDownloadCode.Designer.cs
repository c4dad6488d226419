namespace UCtrlCenter.Dialogs
{
    partial class FormDownloadCode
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
            this.labelDownloadCode = new System.Windows.Forms.Label();
            this.textBoxDownloadCode = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDownloadCode
            // 
            this.labelDownloadCode.AutoSize = true;
            this.labelDownloadCode.Location = new System.Drawing.Point(15, 18);
            this.labelDownloadCode.Name = "labelDownloadCode";
            this.labelDownloadCode.Text = "Voer uw persoonlijke downloadcode in:";
            // 
            // textBoxDownloadCode
            // 
            this.textBoxDownloadCode.Location = new System.Drawing.Point(18, 40);
            this.textBoxDownloadCode.Name = "textBoxDownloadCode";
            this.textBoxDownloadCode.Size = new System.Drawing.Size(280, 21);
            this.textBoxDownloadCode.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(142, 76);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 25);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(223, 76);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Annuleren";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // FormDownloadCode
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(316, 116);
            this.Controls.Add(this.labelDownloadCode);
            this.Controls.Add(this.textBoxDownloadCode);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDownloadCode";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download via downloadcode";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label labelDownloadCode;
        internal System.Windows.Forms.TextBox textBoxDownloadCode;
        internal System.Windows.Forms.Button buttonOk;
        internal System.Windows.Forms.Button buttonCancel;
    }
}
