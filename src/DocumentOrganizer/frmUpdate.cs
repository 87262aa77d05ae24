namespace DocumentOrganizer
{
	/// <summary>
	/// Tells of a newer version, at start-up and again when the program closes. The newer version
	/// comes from an update server; none is reachable from this build, so no check runs, none is
	/// ever known and the screen is not shown.
	/// </summary>
	public class frmUpdate : frmAbout
	{
		private static string newerVersion = null;

		public frmUpdate()
		{
			Text = "Update";
			lblProduct.Text += " -> " + newerVersion;
		}

		public static void ShowUpdateScreen()
		{
			if (ShouldShowUpdateScreenOnExit()) new frmUpdate().ShowDialog();
		}

		public static bool ShouldShowUpdateScreenOnExit()
		{
			return newerVersion != null;
		}
	}
}
