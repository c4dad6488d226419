/*
 * Opens a settings form without a Control Center form and closes the most recently opened one.
 */
namespace USettings
{
	public class UpdateSettings
	{
		private FormSettings _settingsForm;

		public void CloseSettings()
		{
			if (_settingsForm == null)
				return;

			_settingsForm.Close();
			_settingsForm.Dispose();
		}

		public void ShowSettings()
		{
			_settingsForm = new FormSettings();
			_settingsForm.Show();
		}
	}
}
