/*
 * Settings window that loads four user preferences from UserSettings into checkboxes when it is
 * built, and writes each one back as soon as its checkbox changes. Both constructors run designer
 * setup before the load step, since the checkboxes exist only after InitializeComponent. A button
 * sets every entry in the inspector application list to visible and saves the list. It then shows
 * a message whose wording depends on whether a Control Center form was passed in.
 */
using System;
using System.Windows.Forms;
using UShared.Runtime;

namespace USettings
{
	public partial class FormSettings : Form
	{
		/// <summary>
		/// Null when the parameterless constructor is used; it only chooses the wording of the
		/// restore message.
		/// </summary>
		private readonly Form _formCtrlCenter;
		
		public FormSettings(Form formCtrlCenter)
		{
			_formCtrlCenter = formCtrlCenter;
			InitializeComponent();
			InitializeForm();
		}

		public FormSettings()
		{
			InitializeComponent();
			InitializeForm();
		}

		#region Form control events

		private void InitializeForm()
		{
			Text = "SYRETIA Control Center - Instellingen (v" + new GeneralCommands().GetUpdaterCentralVersionNumber() + ")";
			
			// Assigning Checked raises checkBoxUserSettings_CheckedChanged when the value differs
			// from the designer default, which writes the same value back.
			checkBoxRunStartup.Checked = UserSettings.TrayAutorun;
			checkBoxHideAdvertises.Checked = UserSettings.DontShowAdvertisements;
			checkBoxShowNewUpdMessages.Checked = UserSettings.ShowNewUpdMessages;
			checkBoxHideInstalledUpdates.Checked = UserSettings.HideInstalledUpdates;
		}

		private void buttonRestoreUpdates_Click(object sender, EventArgs e)
		{
			var generalCommands = new GeneralCommands();
			var applicationList = generalCommands.ReadInspectorApplicationList();
			foreach (var item in applicationList) item.Visible = true;

			if (generalCommands.UpdateInspectorApplicationList(applicationList))
			{
				var msg1 = "De weergave van verborgen updates is hersteld!";
				var msg2 = (_formCtrlCenter != null) ? "\r\nLaad de pagina 'Software updates' opnieuw ..." 
					    : "\r\nOpen het 'SYRETIA Control Center' voor het updateoverzicht ...";
				MessageBox.Show(msg1 + msg2, "SYRETIA Control Center", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				MessageBox.Show("De verborgen updates kunnen niet worden hersteld!" +
				                "\r\nProbeer het later nogmaals ...", "SYRETIA Control Center", 
						      MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void checkBoxUserSettings_CheckedChanged(object sender, EventArgs e)
		{
			if (!(sender is CheckBox checkBox))
				return;

			// Matches the Name set in the designer, so renaming a checkbox stops its setting from
			// being saved.
			switch (checkBox.Name)
			{
				case "checkBoxRunStartup":
					UserSettings.TrayAutorun = checkBoxRunStartup.Checked;
					break;
				
				case "checkBoxHideAdvertises":
					UserSettings.DontShowAdvertisements = checkBoxHideAdvertises.Checked;
					break;
				
				case "checkBoxShowNewUpdMessages":
					UserSettings.ShowNewUpdMessages = checkBoxShowNewUpdMessages.Checked;
					break;
				
				case "checkBoxHideInstalledUpdates":
					UserSettings.HideInstalledUpdates = checkBoxHideInstalledUpdates.Checked;
					break;
			}
		}
		
		private void radioButtonSystemSettings_CheckedChanged(object sender, EventArgs e)
		{
			if (!(sender is RadioButton radioButton))
				return;

			switch (radioButton.Name)
			{
				case "1":
					break;

				case "2":
					break;

				case "3":
					break;
			}
		}
		
		#endregion
	}
}
