namespace DocumentOrganizer
{
	/// <summary>
	/// Registration reminder. RenMove, read at start-up, tells the program to quit before the main
	/// window opens; nothing in this build sets it, so the program starts.
	/// </summary>
	public class frmProsEggrafi : CustomForm
	{
		public static bool RenMove = false;
	}
}
