using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using USettings.Properties;

namespace USettings
{
	public partial class FormSettings
	{
		internal TabControl tabControl1;
		internal TabPage tabPage1;
		private PictureBox pictureBoxLogoT1;
		private CheckBox checkBoxShowNewUpdMessages;
		private CheckBox checkBoxHideAdvertises;
		private CheckBox checkBoxRunStartup;
		internal TabPage tabPage2;
		private PictureBox pictureBoxLogoT2;
		private RadioButton radioButton4;
		private RadioButton radioButton3;
		private RadioButton radioButton2;
		private RadioButton radioButton1;
		private Label labelTitle02;
		private CheckBox checkBoxHideInstalledUpdates;
		private RadioButton radioButton5;
		private IContainer components;
		private Label labelTitle01;
		private Button buttonRestoreUpdates;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(FormSettings));
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.labelTitle01 = new Label();
			this.checkBoxHideInstalledUpdates = new CheckBox();
			this.pictureBoxLogoT1 = new PictureBox();
			this.checkBoxShowNewUpdMessages = new CheckBox();
			this.checkBoxHideAdvertises = new CheckBox();
			this.checkBoxRunStartup = new CheckBox();
			this.tabPage2 = new TabPage();
			this.radioButton5 = new RadioButton();
			this.radioButton4 = new RadioButton();
			this.radioButton3 = new RadioButton();
			this.radioButton2 = new RadioButton();
			this.radioButton1 = new RadioButton();
			this.labelTitle02 = new Label();
			this.pictureBoxLogoT2 = new PictureBox();
			this.buttonRestoreUpdates = new Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((ISupportInitialize) this.pictureBoxLogoT1).BeginInit();
			this.tabPage2.SuspendLayout();
			((ISupportInitialize) this.pictureBoxLogoT2).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = DockStyle.Fill;
			this.tabControl1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
			this.tabControl1.ItemSize = new Size(175, 24);
			this.tabControl1.Location = new Point(4, 15);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Padding = new Point(0, 0);
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new Size(628, 343);
			this.tabControl1.SizeMode = TabSizeMode.Fixed;
			this.tabControl1.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = Color.White;
			this.tabPage1.Controls.Add(this.labelTitle01);
			this.tabPage1.Controls.Add(this.checkBoxHideInstalledUpdates);
			this.tabPage1.Controls.Add(this.pictureBoxLogoT1);
			this.tabPage1.Controls.Add(this.checkBoxShowNewUpdMessages);
			this.tabPage1.Controls.Add(this.checkBoxHideAdvertises);
			this.tabPage1.Controls.Add(this.checkBoxRunStartup);
			this.tabPage1.Location = new Point(4, 28);
			this.tabPage1.Margin = new Padding(0);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new Size(620, 311);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Gebruikers instellingen";
			// 
			// labelTitle01
			// 
			this.labelTitle01.AutoSize = true;
			this.labelTitle01.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
			this.labelTitle01.ForeColor = Color.FromArgb(64, 64, 64);
			this.labelTitle01.Location = new Point(30, 42);
			this.labelTitle01.Name = "labelTitle01";
			this.labelTitle01.Size = new Size(216, 13);
			this.labelTitle01.TabIndex = 5;
			this.labelTitle01.Text = "Control Center weergave instellingen";
			this.labelTitle01.UseMnemonic = false;
			// 
			// checkBoxHideInstalledUpdates
			// 
			this.checkBoxHideInstalledUpdates.AutoSize = true;
			this.checkBoxHideInstalledUpdates.Location = new Point(47, 196);
			this.checkBoxHideInstalledUpdates.Name = "checkBoxHideInstalledUpdates";
			this.checkBoxHideInstalledUpdates.Size = new Size(322, 17);
			this.checkBoxHideInstalledUpdates.TabIndex = 4;
			this.checkBoxHideInstalledUpdates.Text = "Reeds geïnstalleerde updates verbergen in SYRETIA Controlcenter";
			this.checkBoxHideInstalledUpdates.UseVisualStyleBackColor = true;
			this.checkBoxHideInstalledUpdates.CheckedChanged += new System.EventHandler(this.checkBoxUserSettings_CheckedChanged);
			// 
			// pictureBoxLogoT1
			// 
			this.pictureBoxLogoT1.Image = Resources.LogoSYRETIASol;
			this.pictureBoxLogoT1.Location = new Point(490, 20);
			this.pictureBoxLogoT1.Name = "pictureBoxLogoT1";
			this.pictureBoxLogoT1.Size = new Size(95, 88);
			this.pictureBoxLogoT1.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pictureBoxLogoT1.TabIndex = 3;
			this.pictureBoxLogoT1.TabStop = false;
			// 
			// checkBoxShowNewUpdMessages
			// 
			this.checkBoxShowNewUpdMessages.AutoSize = true;
			this.checkBoxShowNewUpdMessages.Checked = true;
			this.checkBoxShowNewUpdMessages.CheckState = CheckState.Checked;
			this.checkBoxShowNewUpdMessages.Location = new Point(47, 160);
			this.checkBoxShowNewUpdMessages.Name = "checkBoxShowNewUpdMessages";
			this.checkBoxShowNewUpdMessages.Size = new Size(288, 17);
			this.checkBoxShowNewUpdMessages.TabIndex = 2;
			this.checkBoxShowNewUpdMessages.Text = "Melding weergeven bij nieuw beschikbare SYRETIA Updates";
			this.checkBoxShowNewUpdMessages.UseVisualStyleBackColor = true;
			this.checkBoxShowNewUpdMessages.CheckedChanged += new System.EventHandler(this.checkBoxUserSettings_CheckedChanged);
			// 
			// checkBoxHideAdvertises
			// 
			this.checkBoxHideAdvertises.AutoSize = true;
			this.checkBoxHideAdvertises.Location = new Point(47, 125);
			this.checkBoxHideAdvertises.Name = "checkBoxHideAdvertises";
			this.checkBoxHideAdvertises.Size = new Size(258, 17);
			this.checkBoxHideAdvertises.TabIndex = 1;
			this.checkBoxHideAdvertises.Text = "SYRETIA \'Systeemvak\' -advertenties niet weergeven ";
			this.checkBoxHideAdvertises.UseVisualStyleBackColor = true;
			this.checkBoxHideAdvertises.CheckedChanged += new System.EventHandler(this.checkBoxUserSettings_CheckedChanged);
			// 
			// checkBoxRunStartup
			// 
			this.checkBoxRunStartup.AutoSize = true;
			this.checkBoxRunStartup.Checked = true;
			this.checkBoxRunStartup.CheckState = CheckState.Checked;
			this.checkBoxRunStartup.Location = new Point(47, 90);
			this.checkBoxRunStartup.Name = "checkBoxRunStartup";
			this.checkBoxRunStartup.Size = new Size(381, 17);
			this.checkBoxRunStartup.TabIndex = 0;
			this.checkBoxRunStartup.Text = "SYRETIA Controlcenter automatisch in systeemvak laden bij opstarten systeem";
			this.checkBoxRunStartup.UseVisualStyleBackColor = true;
			this.checkBoxRunStartup.CheckedChanged += new System.EventHandler(this.checkBoxUserSettings_CheckedChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = Color.White;
			this.tabPage2.Controls.Add(this.buttonRestoreUpdates);
			this.tabPage2.Controls.Add(this.radioButton5);
			this.tabPage2.Controls.Add(this.radioButton4);
			this.tabPage2.Controls.Add(this.radioButton3);
			this.tabPage2.Controls.Add(this.radioButton2);
			this.tabPage2.Controls.Add(this.radioButton1);
			this.tabPage2.Controls.Add(this.labelTitle02);
			this.tabPage2.Controls.Add(this.pictureBoxLogoT2);
			this.tabPage2.Location = new Point(4, 28);
			this.tabPage2.Margin = new Padding(0);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new Size(620, 311);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Systeem instellingen";
			// 
			// radioButton5
			// 
			this.radioButton5.AutoSize = true;
			this.radioButton5.Checked = true;
			this.radioButton5.Enabled = false;
			this.radioButton5.Location = new Point(73, 177);
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.Size = new Size(84, 17);
			this.radioButton5.TabIndex = 6;
			this.radioButton5.TabStop = true;
			this.radioButton5.Text = "Automatisch";
			this.radioButton5.UseVisualStyleBackColor = true;
			// 
			// radioButton4
			// 
			this.radioButton4.AutoSize = true;
			this.radioButton4.Enabled = false;
			this.radioButton4.Location = new Point(73, 152);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new Size(91, 17);
			this.radioButton4.TabIndex = 4;
			this.radioButton4.Text = "1x per maand";
			this.radioButton4.UseVisualStyleBackColor = true;
			this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButtonSystemSettings_CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.AutoSize = true;
			this.radioButton3.Enabled = false;
			this.radioButton3.Location = new Point(73, 127);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new Size(84, 17);
			this.radioButton3.TabIndex = 3;
			this.radioButton3.Text = "1x per week";
			this.radioButton3.UseVisualStyleBackColor = true;
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButtonSystemSettings_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Enabled = false;
			this.radioButton2.Location = new Point(73, 102);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new Size(77, 17);
			this.radioButton2.TabIndex = 2;
			this.radioButton2.Text = "1x per dag";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButtonSystemSettings_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Enabled = false;
			this.radioButton1.Location = new Point(73, 77);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new Size(50, 17);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.Text = "Nooit";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButtonSystemSettings_CheckedChanged);
			// 
			// labelTitle02
			// 
			this.labelTitle02.AutoSize = true;
			this.labelTitle02.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
			this.labelTitle02.ForeColor = Color.FromArgb(64, 64, 64);
			this.labelTitle02.Location = new Point(45, 42);
			this.labelTitle02.Name = "labelTitle02";
			this.labelTitle02.Size = new Size(140, 13);
			this.labelTitle02.TabIndex = 0;
			this.labelTitle02.Text = "Controleren op updates";
			// 
			// pictureBoxLogoT2
			// 
			this.pictureBoxLogoT2.Image = Resources.LogoSYRETIASol;
			this.pictureBoxLogoT2.Location = new Point(490, 20);
			this.pictureBoxLogoT2.Name = "pictureBoxLogoT2";
			this.pictureBoxLogoT2.Size = new Size(95, 88);
			this.pictureBoxLogoT2.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pictureBoxLogoT2.TabIndex = 5;
			this.pictureBoxLogoT2.TabStop = false;
			// 
			// buttonRestoreUpdates
			// 
			this.buttonRestoreUpdates.Location = new Point(409, 260);
			this.buttonRestoreUpdates.Name = "buttonRestoreUpdates";
			this.buttonRestoreUpdates.Size = new Size(193, 30);
			this.buttonRestoreUpdates.TabIndex = 7;
			this.buttonRestoreUpdates.Text = "Verborgen updates herstellen";
			this.buttonRestoreUpdates.UseVisualStyleBackColor = true;
			this.buttonRestoreUpdates.Click += new System.EventHandler(this.buttonRestoreUpdates_Click);
			// 
			// FormSettings
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.ClientSize = new Size(634, 361);
			this.Controls.Add(this.tabControl1);
			this.DoubleBuffered = true;
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSettings";
			this.Padding = new Padding(4, 15, 2, 3);
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "SYRETIA Updater - version 2017.0.0.0";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((ISupportInitialize) this.pictureBoxLogoT1).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((ISupportInitialize) this.pictureBoxLogoT2).EndInit();
			this.ResumeLayout(false);
		}
	}
}
