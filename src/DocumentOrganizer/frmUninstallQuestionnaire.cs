namespace DocumentOrganizer
{
	/// <summary>
	/// Asks the user why the program is being removed. Started by the uninstaller (the
	/// parameterless constructor) there is no main window, so the form shows in the taskbar; from
	/// the main window's menu it does not. The answer has no destination in this build: the server
	/// that collected it is not reachable.
	/// </summary>
	public class frmUninstallQuestionnaire : frmEditName
	{
		public frmUninstallQuestionnaire() : this(true)
		{
		}

		public frmUninstallQuestionnaire(bool uninstalling)
		{
			Text = "Uninstall";
			ShowInTaskbar = uninstalling;
			txtName.Multiline = true;
			txtName.Height = 120;
			Height += 100;
		}
	}
}
